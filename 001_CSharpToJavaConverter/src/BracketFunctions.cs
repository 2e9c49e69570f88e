/// <summary>
/// The name some callers use for members of StringFunctions and StringExtensions; each member calls the existing one.
/// </summary>
internal static class BracketFunctions
{
    /// <summary>
    /// With only the opening index and a bracket kind, the text comes from
    /// StringFunctions.GetBracketContents. The two-index overload below passes both positions, as
    /// the caller gives them, to StringExtensions.SubstringInBetween.
    /// </summary>
    internal static string Contents(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string Contents(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// FindCloseBracket, FindClosingBracket and the other finders here forward their arguments
    /// unchanged. Their results, including the value returned when there is no match, are exactly
    /// those of the StringFunctions method each calls.
    /// </summary>
    internal static int FindCloseBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int FindOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    /// <summary>
    /// Both GetInnerText overloads reach the same two methods as the Contents pair above.
    /// </summary>
    internal static string GetInnerText(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string GetInnerText(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int FindOpenBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int CountGroups(string text, BracketType bracket) { return StringFunctions.CountBracketGroups(text, bracket); }
    internal static int FindClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// This goes to StringFunctions.FindLastClosingBracketInChain, not to FindClosingBracket, which
    /// FindCloseBracket and FindClosingBracket reach.
    /// </summary>
    internal static int FindLastCloseBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindLastClosingBracketInChain(text, openingIndex, bracket); }
    /// <summary>
    /// Any index is accepted, not only an opening one, and passed to FindEnclosingOpeningBracket;
    /// that method decides how far out the search goes.
    /// </summary>
    internal static int FindOutermostOpeningBracket(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
}
