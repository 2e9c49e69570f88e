/// <summary>
/// The name some callers use for members of StringFunctions and StringExtensions; each member calls the existing one.
/// </summary>
internal static class StringSearchLibrary
{
    /// <summary>
    /// ReplaceStatement has two unrelated overloads: the index and length form calls ReplaceAt, the
    /// word form calls ReplaceWord; both take text by ref, so the result reaches the caller.
    /// </summary>
    internal static void ReplaceStatement(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Only replaceAll is passed; the word-boundary and case handling are left to the four-argument
    /// ReplaceWord overload.
    /// </summary>
    internal static void ReplaceStatement(ref string text, string oldWord, string newWord, bool replaceAll) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll); }
    /// <summary>
    /// A bracket kind goes to GetBracketContents; the overload below takes both indexes and calls
    /// StringExtensions.SubstringInBetween.
    /// </summary>
    internal static string FindContainedString(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string FindContainedString(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    internal static int FindMatchingDelimiter(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// FindWholeWord calls IndexOfWord, while FindWholeWordInCode further down calls
    /// IndexOfUnqualifiedWord with the same five arguments.
    /// </summary>
    internal static int FindWholeWord(string text, string word, int startIndex) { return StringFunctions.IndexOfWord(text, word, startIndex); }
    internal static int FindWholeWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// NextChar and PreviousChar go to NextNonWhitespaceChar and PreviousNonWhitespaceChar with the
    /// text and start index unchanged.
    /// </summary>
    internal static char NextChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static string[] Parse(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// Before passes allowKeywords on; After below passes allowGenerics and includeOperators to
    /// GetFollowingExpression in the same order.
    /// </summary>
    internal static string Before(string code, int position, bool allowKeywords) { return StringFunctions.GetPrecedingExpression(code, position, allowKeywords); }
    internal static int FindWholeWordInCode(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static char PreviousChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static int FindOpeningDelimiter(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static string After(string code, int position, bool allowGenerics, bool includeOperators) { return StringFunctions.GetFollowingExpression(code, position, allowGenerics, includeOperators); }
    /// <summary>
    /// Only the text, word and start index reach LastIndexOfWord; there are no flag parameters.
    /// </summary>
    internal static int FindLastWholeWord(string text, string word, int startIndex) { return StringFunctions.LastIndexOfWord(text, word, startIndex); }
    internal static bool IsInside(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
}
