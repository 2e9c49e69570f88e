using System.Collections.Generic;

/// <summary>
/// The name TargetSnippets uses for the block helpers of LocalExtensions; each member calls the
/// existing one. TryGetAssignedVariable has no counterpart there and is written here.
/// </summary>
internal static class Blocks
{
    internal static bool IsClosingBrace(string line) { return LocalExtensions.IsClosingBrace(line); }
    internal static bool IsBlockStart(string line, List<string> lines, int index) { return LocalExtensions.IsFollowedByBlock(line, lines, index); }
    internal static int FindBlockEnd(List<string> lines, int start) { return LocalExtensions.FindBlockEnd(lines, start); }

    /// <summary>
    /// When the expression at start is the right side of a plain assignment ("x = value"), gives
    /// the name assigned to. A compound assignment or a comparison gives false.
    /// </summary>
    internal static bool TryGetAssignedVariable(string code, int start, out string variableName)
    {
        variableName = "";
        if (start < 1 || StringFunctions.PreviousNonWhitespaceChar(code, start - 1) != '=')
        {
            return false;
        }

        int equalsIndex = code.LastIndexOf('=', start - 1);
        if (equalsIndex < 1 || "=!<>+-*/%&|^".IndexOf(StringFunctions.PreviousNonWhitespaceChar(code, equalsIndex - 1)) > -1)
        {
            return false;
        }

        variableName = CSharpToVBConverter.TypeParsing.ParseBackwardForDottedQualifiedIdentifier(code.Substring(0, equalsIndex));
        return variableName.Length > 0;
    }
}
