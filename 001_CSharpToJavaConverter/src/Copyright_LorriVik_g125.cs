/// <summary>
/// The bracket helpers under a _g build name; each member calls the fullest bracket function.
/// </summary>
internal static class Copyright_LorriVik_g125
{
    /// <summary>
    /// The overload is picked by the third argument. A BracketType calls GetBracketContents from
    /// the opening index, and two ints call SubstringInBetween.
    /// </summary>
    internal static string _g126(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    /// <summary>
    /// Both indexes are taken as given, so this wrapper does no bracket matching of its own.
    /// </summary>
    internal static string _g126(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// Returns the callee's index unchanged. This form starts from an opening index.
    /// </summary>
    internal static int Copyright_LorriVik_g130(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// This form starts from a closing index instead, the reverse of the search above.
    /// </summary>
    internal static int _g131(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    /// <summary>
    /// The chain form of the search from a closing index.
    /// </summary>
    internal static int _g132(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindFirstOpeningBracketInChain(text, closingIndex, bracket); }
    internal static bool _g133(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    /// <summary>
    /// The chain form of the search from an opening index.
    /// </summary>
    internal static int _g141(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindLastClosingBracketInChain(text, openingIndex, bracket); }
    /// <summary>
    /// The generic-bracket forms take no BracketType argument.
    /// </summary>
    internal static int _g142(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int _g143(string text, int closingIndex) { return StringFunctions.FindGenericOpening(text, closingIndex); }
}
