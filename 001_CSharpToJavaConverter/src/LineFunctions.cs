using System.Collections.Generic;

/// <summary>
/// The line helpers under the name the block helpers of Program.BlockHelpers.cs use (the _g1477 members that
/// its twin _g336 calls at the same places); each member calls ParsingHelper.
/// </summary>
internal static class LineFunctions
{
    internal static string CommentOut(string line) { return CSharpToJavaConverter.ParsingHelper.ToComment(line); }
    internal static void RemoveComment(ref string line, out string comment) { CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment); }
    internal static bool FindElseOrElif(List<string> lines, int startIndex, out int elseIndex, out int elifIndex) { return CSharpToJavaConverter.ParsingHelper.HasAlternativeDirective(lines, startIndex, out elseIndex, out elifIndex); }
    internal static int GetIndexOfFirstNonEmptyLine(List<string> lines, int startIndex) { return CSharpToJavaConverter.ParsingHelper.GetNextCodeLine(lines, startIndex); }
    internal static int GetNextNonEmptyLine(List<string> lines, int startIndex, bool skipAlternativeBranches) { return CSharpToJavaConverter.ParsingHelper.GetNextStatementLine(lines, startIndex, skipAlternativeBranches); }
    internal static int GetPreviousNonEmptyLine(List<string> lines, int startIndex) { return CSharpToJavaConverter.ParsingHelper.GetPreviousCodeLine(lines, startIndex); }
    internal static string GetExpressionAfter(string text, int index, ExpressionOptions level) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index, level); }
}
