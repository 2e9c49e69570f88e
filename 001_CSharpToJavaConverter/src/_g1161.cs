using System.Collections.Generic;

/// <summary>
/// The joining of a declaration written over several lines, under the name the type scans
/// (_g272.cs) use before they classify a line (Comments.MergeMultiLine in the readable scan; the
/// main pass calls it StatementConverter.ConvertMultiLineStatement). Each member calls
/// StatementConversionHelper.
/// </summary>
internal static class _g1161
{
	internal static void _g1164(ref string line, List<string> lines, int lineIndex, ref string trailingComment) => StatementConversionHelper.JoinAutoPropertyLines(ref line, lines, lineIndex, ref trailingComment);
}
