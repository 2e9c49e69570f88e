using System.Collections.Generic;

/// <summary>
/// The auto-property step of the type scans (_g272.cs) under its _g build name: _g207 cuts the
/// accessor block off a shorthand property line so the line is read as a field declaration, as
/// SpecialCases.HandleTrailingBlock does in the main pass; only the line kinds are named apart.
/// </summary>
internal static class _g206
{
	internal static void _g207(ref string line, ref LineKind kind, List<string> typeDeclarations)
	{
		LineType lineType = LineType.ShortHandProperty;
		SpecialCases.HandleTrailingBlock(ref line, ref lineType, typeDeclarations);
		if (lineType == LineType.FieldDeclaration)
		{
			kind = LineKind.FileLevelDeclaration;
		}
	}
}
