/// <summary>
/// The bracket helpers under a _g build name; each member calls the fullest bracket function.
/// </summary>
internal static class _g144
{
    /// <summary>
    /// Passes the opening index and bracket kind to GetBracketContents. The two-index overload
    /// below is chosen when the third argument is an int, and it reads the text between the two
    /// indexes through SubstringInBetween instead, so the caller must already know the closing
    /// index.
    /// </summary>
    internal static string Copyright_LorriVik_g145(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string Copyright_LorriVik_g145(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static string ElvaLin_g145(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string ElvaLin_g145(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// Starts from any index inside the brackets, unlike _g151, which starts from a closing
    /// bracket.
    /// </summary>
    internal static int _g147(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static int Copyright_LorriVik_g150(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int ElvaLin_g150(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int _g151(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int _g152(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindFirstOpeningBracketInChain(text, closingIndex, bracket); }
    internal static bool _g153(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    /// <summary>
    /// Counterpart of _g152, starting at an opening bracket and calling
    /// FindLastClosingBracketInChain.
    /// </summary>
    internal static int _g162(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindLastClosingBracketInChain(text, openingIndex, bracket); }
    /// <summary>
    /// Takes no bracket kind, unlike the members above, because FindGenericClosing and
    /// FindGenericOpening each fix their own bracket.
    /// </summary>
    internal static int _g163(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int _g164(string text, int closingIndex) { return StringFunctions.FindGenericOpening(text, closingIndex); }
}
