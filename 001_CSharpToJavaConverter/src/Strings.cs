/// <summary>
/// The name some callers use for members of StringFunctions and StringExtensions; each member calls the existing one.
/// </summary>
internal static class Strings
{
    internal static int GetPostOpeningFragmentCloseCharIndex(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int GetPostOpeningFragmentCloseCharIndex(string text, int openIndex, BracketType symbol, int maxGroups, out int groupsMatched) { return StringExtensions.FindMatchingCloseOfGroups(text, openIndex, symbol, maxGroups, out groupsMatched); }
    internal static int GetBracketCount(string text, BracketType bracket) { return StringFunctions.CountBracketGroups(text, bracket); }
}
