/// <summary>
/// The name some callers use for members of StringFunctions and StringExtensions; each member calls the existing one.
/// </summary>
internal static class BracketMatcher
{
    /// <summary>
    /// FindClosing, FindClosingBracket and FindMatching are three names for the same call to
    /// StringFunctions.FindClosingBracket.
    /// </summary>
    internal static int FindClosing(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// In GetContents and GetEnclosedText, the BracketType overload lets
    /// StringFunctions.GetBracketContents work from the opening index. The two-index overload
    /// passes both positions to StringExtensions.SubstringInBetween.
    /// </summary>
    internal static string GetContents(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string GetContents(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int FindOpening(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int FindClosingAngle(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static string GetEnclosedText(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string GetEnclosedText(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int FindClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// The two FindBlockEnd overloads reach different methods. Without maxGroups the call goes to
    /// StringFunctions.FindLastClosingBracketInChain. With maxGroups it goes to
    /// StringExtensions.FindMatchingCloseOfGroups, which also reports groupsMatched through the out
    /// parameter.
    /// </summary>
    internal static int FindBlockEnd(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindLastClosingBracketInChain(text, openingIndex, bracket); }
    internal static int FindBlockEnd(string text, int openIndex, BracketType symbol, int maxGroups, out int groupsMatched) { return StringExtensions.FindMatchingCloseOfGroups(text, openIndex, symbol, maxGroups, out groupsMatched); }
    /// <summary>
    /// IsInside and IsEnclosed both return StringFunctions.IsInsideBrackets for the given index and
    /// bracket kind.
    /// </summary>
    internal static bool IsInside(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static int FindOpeningAngle(string text, int closingIndex) { return StringFunctions.FindGenericOpening(text, closingIndex); }
    internal static bool IsEnclosed(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    /// <summary>
    /// FindBlockStart takes no BracketType and calls FindGenericOpening, the search
    /// FindOpeningAngle also uses, rather than FindOpeningBracket.
    /// </summary>
    internal static int FindBlockStart(string text, int closingIndex) { return StringFunctions.FindGenericOpening(text, closingIndex); }
    /// <summary>
    /// FindClosingAngle, FindClosingAngleBracket and FindGenericEnd all make the same call to
    /// StringFunctions.FindGenericClosing.
    /// </summary>
    internal static int FindClosingAngleBracket(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int FindGenericEnd(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int FindMatching(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int FindOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    /// <summary>
    /// This forwards unchanged to FindOpeningBracket, exactly as FindOpening and FindOpeningBracket
    /// do; no string handling is added here.
    /// </summary>
    internal static int FindOpeningOutsideStrings(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
}
