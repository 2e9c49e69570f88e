/// <summary>
/// The name some callers use for members of StringFunctions and StringExtensions; each member calls the existing one.
/// </summary>
internal static class BracketUtils
{
    internal static string GetBracketContents(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string GetBracketContents(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int FindClosingAngleBracket(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int FindClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int FindOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
}
