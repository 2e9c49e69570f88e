using System.Collections.Generic;

/// <summary>
/// The name the brace formatting uses for a line helper of CSharpToJavaConverter.ParsingHelper: the
/// next code line after the given one.
/// </summary>
internal static class LineNavigator
{
    internal static int NextUncommentedIdx(List<string> lines, int index) { return CSharpToJavaConverter.ParsingHelper.GetNextCodeLine(lines, index + 1); }
}
