/// <summary>
/// The bracket helpers under a _g build name; each member calls the fullest bracket function.
/// </summary>
internal static class _g148
{
    internal static string _g149(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string _g149(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int _g153(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int _g154(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int _g164(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
}
