using System.Collections.Generic;

/// <summary>
/// The name the brace formatting uses for line helpers of CSharpToJavaConverter.ParsingHelper;
/// each member calls the existing one.
/// </summary>
internal static class CurlyBracketsConverter
{
    internal static int LastUncommentedIdx(List<string> lines, int index) { return CSharpToJavaConverter.ParsingHelper.GetPreviousCodeLine(lines, index); }
    internal static void SeperateCatchOrFinalComments(ref string line, out string comment) { CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment); }
}
