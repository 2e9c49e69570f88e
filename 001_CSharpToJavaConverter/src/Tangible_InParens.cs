/// <summary>
/// The name some callers use for members of StringFunctions and StringExtensions; each member calls the existing one.
/// </summary>
internal static class Tangible_InParens
{
    internal static string Between(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int FindClosing(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
}
