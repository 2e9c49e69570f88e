/// <summary>
/// The name some callers use for members of StringFunctions and StringExtensions; each member calls the existing one.
/// </summary>
internal static class BracketMatching
{
    internal static string GetTextBetween(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int MFindClosingParen(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
}
