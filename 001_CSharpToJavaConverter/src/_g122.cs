/// <summary>
/// The bracket helpers under a _g build name; each member calls the fullest bracket function.
/// </summary>
internal static class _g122
{
    /// <summary>
    /// This is the same pair of _g103 overloads as in _g102: this one takes the opening index and
    /// bracket kind, and the next takes both indexes as ints and goes to StringExtensions.
    /// </summary>
    internal static string _g123(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string _g123(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int _g124(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    /// <summary>
    /// Goes to StringExtensions.FindMatchingAngleClose rather than a StringFunctions method, and
    /// takes no bracket kind.
    /// </summary>
    internal static int _g126(string text, int openIndex) { return StringExtensions.FindMatchingAngleClose(text, openIndex); }
    internal static int _g127(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int _g128(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    /// <summary>
    /// Starts from a closing index like _g128, but forwards to FindFirstOpeningBracketInChain
    /// instead of FindOpeningBracket.
    /// </summary>
    internal static int _g129(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindFirstOpeningBracketInChain(text, closingIndex, bracket); }
    /// <summary>
    /// This member and the next forward the same three arguments to IsInsideBrackets, so either
    /// name gives the same result.
    /// </summary>
    internal static bool Copyright_LorriVik_g130(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static bool ElvaLin_g130(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    /// <summary>
    /// Takes only the text and the bracket kind; no index is passed.
    /// </summary>
    internal static int _g131(string text, BracketType bracket) { return StringFunctions.CountBracketGroups(text, bracket); }
    internal static int _g138(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindLastClosingBracketInChain(text, openingIndex, bracket); }
    /// <summary>
    /// This member and the next take no bracket kind, only the text and one index.
    /// </summary>
    internal static int _g139(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int Copyright_LorriVik_g140(string text, int closingIndex) { return StringFunctions.FindGenericOpening(text, closingIndex); }
}
