/// <summary>
/// The name some callers use for members of StringFunctions and StringExtensions; each member calls the existing one.
/// </summary>
internal static class Brackets
{
    /// <summary>
    /// Every method here forwards its arguments unchanged, and several names reach one method. For
    /// example, FindClosing, indexOfMatchingClosingBracket, GetClosingIndex, FindClosingBracket and
    /// FindClosingSimple all return StringFunctions.FindClosingBracket's index.
    /// </summary>
    internal static int FindClosing(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// GetContents, stringBetween and Inner each come in pairs. The BracketType overloads go to
    /// StringFunctions.GetBracketContents, and the two-index overloads go to
    /// StringExtensions.SubstringInBetween.
    /// </summary>
    internal static string GetContents(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string GetContents(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// FindOpening, GetOpeningIndex, FindIndexerStart, indexOfMatchingOpeningBracket,
    /// FindOpeningIndex and MatchingOpen all return StringFunctions.FindOpeningBracket for the
    /// bracket type the caller passes.
    /// </summary>
    internal static int FindOpening(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int indexOfMatchingClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// IsInside, IsWithin, IsEnclosed and isInsideBrackets all answer through
    /// StringFunctions.IsInsideBrackets.
    /// </summary>
    internal static bool IsInside(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static string stringBetween(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string stringBetween(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// Among the angle names, FindClosingAngle, FindClosingAngleBracket and GetClosingAngleIndex go
    /// to FindGenericClosing. FindOpeningAngle and GetOpeningAngleIndex go to FindGenericOpening.
    /// </summary>
    internal static int FindClosingAngle(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int GetClosingIndex(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    internal static string Inner(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string Inner(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// The four constants repeat BracketType members so callers can write Brackets.Square,
    /// Brackets.Round, Brackets.Angle or Brackets.Curly. Because they are const, their values are
    /// compiled into each caller.
    /// </summary>
    internal const BracketType Square = BracketType.Square;
    internal const BracketType Round = BracketType.Round;
    internal static int FindOpeningAngle(string text, int closingIndex) { return StringFunctions.FindGenericOpening(text, closingIndex); }
    internal static int GetOpeningIndex(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int FindClosingAngleBracket(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int FindClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// Nothing specific to indexers is done here: the search covers square brackets only if the
    /// caller passes Square.
    /// </summary>
    internal static int FindIndexerStart(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int GetOpeningAngleIndex(string text, int closingIndex) { return StringFunctions.FindGenericOpening(text, closingIndex); }
    internal static int indexOfMatchingOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static bool IsWithin(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal const BracketType Angle = BracketType.Angle;
    internal const BracketType Curly = BracketType.Curly;
    internal static int FindClosingSimple(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// FindEnclosingOpen, FindEnclosingOpening, GetEnclosingOpeningIndex and
    /// indexOfEnclosingOpeningBracket take any index and return
    /// StringFunctions.FindEnclosingOpeningBracket's result.
    /// </summary>
    internal static int FindEnclosingOpen(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static int FindEnclosingOpening(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static int FindOpeningIndex(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    /// <summary>
    /// FindTagEnd is the only member that reaches StringExtensions.FindMatchingAngleClose; every
    /// other angle-closing name here uses FindGenericClosing.
    /// </summary>
    internal static int FindTagEnd(string text, int openIndex) { return StringExtensions.FindMatchingAngleClose(text, openIndex); }
    internal static int GetClosingAngleIndex(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static int GetEnclosingOpeningIndex(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static int indexOfEnclosingOpeningBracket(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static bool IsEnclosed(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static bool isInsideBrackets(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static int MatchingOpen(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
}
