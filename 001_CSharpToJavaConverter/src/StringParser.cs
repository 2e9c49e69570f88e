/// <summary>
/// The name some callers use for members of StringFunctions and StringExtensions; each member calls the existing one.
/// </summary>
internal static class StringParser
{
    /// <summary>
    /// Calls FindLastClosingBracketInChain, while GetMatchingClosingBracketIndex below calls
    /// FindClosingBracket, so the two can give different indexes for the same arguments.
    /// </summary>
    internal static int GetActualClosingBracketIndex(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindLastClosingBracketInChain(text, openingIndex, bracket); }
    /// <summary>
    /// Likewise calls FindFirstOpeningBracketInChain, while GetMatchingOpeningBracketIndex below
    /// calls FindOpeningBracket.
    /// </summary>
    internal static int GetActualOpeningBracketIndex(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindFirstOpeningBracketInChain(text, closingIndex, bracket); }
    internal static int GetMatchingClosingBracketIndex(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// A bracket kind goes to GetBracketContents; the overload below takes both indexes and calls
    /// StringExtensions.SubstringInBetween.
    /// </summary>
    internal static string GetBoundedString(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string GetBoundedString(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// The angle methods take no bracket kind and call FindGenericClosing and FindGenericOpening.
    /// </summary>
    internal static int GetClosingAngleIndex(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int GetMatchingOpeningBracketIndex(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int GetOpeningAngleIndex(string text, int closingIndex) { return StringFunctions.FindGenericOpening(text, closingIndex); }
    internal static bool IsInsideBrackets(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
}
