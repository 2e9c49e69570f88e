/// <summary>
/// The name some callers use for members of StringFunctions and StringExtensions; each member calls the existing one.
/// </summary>
internal static class BracketHelper
{
    /// <summary>
    /// GetBracketContents, GetEnclosedText, GetContents, TextBetween, GetSourceInBrackets and
    /// Between each come as the same pair of overloads. The BracketType overload goes to
    /// StringFunctions.GetBracketContents, which starts from the opening index alone. The two-index
    /// overload hands both positions, as the caller gives them, to
    /// StringExtensions.SubstringInBetween.
    /// </summary>
    internal static string GetBracketContents(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string GetBracketContents(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// FindClosingBracket, FindClosing, FindMatchingCloseBracket, GetMatchingCloseIndex,
    /// IndexOfMatchingCloseBracket and FindMatchingBracket forward the same three arguments to
    /// StringFunctions.FindClosingBracket. Changing that method changes every one of them at once.
    /// </summary>
    internal static int FindClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int FindClosing(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int FindMatchingCloseBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static string GetEnclosedText(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string GetEnclosedText(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int GetMatchingCloseIndex(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int IndexOfMatchingCloseBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// FindOpeningBracket, FindOpening, GetMatchingOpenIndex, IndexOfMatchingOpenBracket,
    /// MatchingOpen and MatchingOpenBefore take a closing index and return
    /// StringFunctions.FindOpeningBracket's answer unchanged.
    /// </summary>
    internal static int FindOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static string GetContents(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string GetContents(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static string TextBetween(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string TextBetween(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static string GetSourceInBrackets(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string GetSourceInBrackets(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static string Between(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string Between(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int FindOpening(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    /// <summary>
    /// The angle-bracket names take no BracketType. Openings go to
    /// StringFunctions.FindGenericOpening, and closings go to FindGenericClosing. These are
    /// different methods from FindOpeningBracket and FindClosingBracket called with an angle
    /// BracketType.
    /// </summary>
    internal static int FindOpeningAngle(string text, int closingIndex) { return StringFunctions.FindGenericOpening(text, closingIndex); }
    internal static int FindOpeningAngleBracket(string text, int closingIndex) { return StringFunctions.FindGenericOpening(text, closingIndex); }
    /// <summary>
    /// IsInsideBrackets and IsWithinBrackets both answer through StringFunctions.IsInsideBrackets
    /// for whatever index is passed.
    /// </summary>
    internal static bool IsInsideBrackets(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static bool IsWithinBrackets(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static int FindMatchingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int GetMatchingOpenIndex(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    /// <summary>
    /// The overload is picked by argument count. Without a BracketType the call goes to
    /// FindGenericClosing, and with one it goes to FindClosingBracket, so adding the bracket
    /// argument to an existing call changes which search runs.
    /// </summary>
    internal static int IndexOfClosingBracket(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int IndexOfClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static int IndexOfMatchingOpenBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int CountBrackets(string text, BracketType bracket) { return StringFunctions.CountBracketGroups(text, bracket); }
    internal static int FindClosingAngleBracket(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    /// <summary>
    /// This forwards unchanged to FindClosingBracket, the same call FindClosingBracket above makes.
    /// Whatever treatment string literals get is that method's alone, since nothing is added here.
    /// </summary>
    internal static int FindClosingBracketOutsideStrings(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// This is the only member with an out parameter: maxGroups goes to
    /// StringExtensions.FindMatchingCloseOfGroups, and the groupsMatched it sets is handed back to
    /// the caller as is.
    /// </summary>
    internal static int FindMatchingBrackets(string text, int openIndex, BracketType symbol, int maxGroups, out int groupsMatched) { return StringExtensions.FindMatchingCloseOfGroups(text, openIndex, symbol, maxGroups, out groupsMatched); }
    /// <summary>
    /// GetEnclosingOpenIndex and IndexOfEnclosingOpenBracket take any index, not a bracket
    /// position, and return StringFunctions.FindEnclosingOpeningBracket's result.
    /// </summary>
    internal static int GetEnclosingOpenIndex(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static int GetMatchingCloseAngleIndex(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int IndexOfEnclosingOpenBracket(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static int IndexOfMatchingAngleBracket(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int MatchingOpen(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int MatchingOpenBefore(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
}
