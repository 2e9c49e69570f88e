/// <summary>
/// The name some callers use for members of StringFunctions and StringExtensions; each member calls the existing one.
/// </summary>
internal static class ParenthesesHelper
{
    /// <summary>
    /// GetClosingIndex, findClosingParentheses and FindClosingIndex all forward to
    /// StringFunctions.FindClosingBracket with the same arguments, so they return the same index. A
    /// change to that method changes all three.
    /// </summary>
    internal static int GetClosingIndex(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static string GetContents(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    /// <summary>
    /// This overload and getInnerText both take the positions of both brackets and forward to
    /// StringExtensions.SubstringInBetween. The GetContents overload above takes only the opening
    /// index and a bracket type, and goes to GetBracketContents.
    /// </summary>
    internal static string GetContents(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// Takes no bracket type and forwards to FindGenericClosing rather than FindClosingBracket.
    /// </summary>
    internal static int findClosingAngleBracket(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int findClosingParentheses(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static string getInnerText(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int findOpeningParentheses(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int Count(string text, BracketType bracket) { return StringFunctions.CountBracketGroups(text, bracket); }
    internal static int FindClosingIndex(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
}
