/// <summary>
/// The bracket helpers under a _g build name; each member calls the fullest bracket function.
/// </summary>
internal static class _g102
{
    /// <summary>
    /// Forwards the text, opening index and bracket kind unchanged; the result is whatever
    /// GetBracketContents returns.
    /// </summary>
    internal static string _g103(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    /// <summary>
    /// The compiler picks this overload of _g103 when the third argument is an int: both ends are
    /// given as indexes, and the call goes to StringExtensions rather than StringFunctions.
    /// </summary>
    internal static string _g103(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// Takes any index, not a closing one as _g108 does, and passes it to
    /// FindEnclosingOpeningBracket.
    /// </summary>
    internal static int _g104(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static int _g107(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int _g108(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static bool Copyright_LorriVik_g110(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static int _g118(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindLastClosingBracketInChain(text, openingIndex, bracket); }
    /// <summary>
    /// Takes no bracket kind; only the text and the opening index are passed on.
    /// </summary>
    internal static int _g119(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int Copyright_LorriVik_g120(string text, int closingIndex) { return StringFunctions.FindGenericOpening(text, closingIndex); }
}
