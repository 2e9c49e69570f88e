/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class Support
{
    /// <summary>
    /// Reads StringFunctions.NewLine on every get.
    /// </summary>
    internal static string NewLine { get { return StringFunctions.NewLine; } }
    /// <summary>
    /// Changes text through ref by calling ReplaceUnqualifiedWord.
    /// </summary>
    internal static void ReplaceKeyword(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Leaves both flags to the three-argument IndexOfUnqualifiedWord.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex); }
    /// <summary>
    /// The caller sets both the word-boundary rule and the case rule.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static string GetIndentation(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    /// <summary>
    /// text is passed by ref, so the string ReplaceAt assigns becomes the caller's variable.
    /// </summary>
    internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Two-argument StartsWithWord, which leaves the flags to that overload.
    /// </summary>
    internal static bool StartsWithKeyword(string text, string word) { return StringFunctions.StartsWithWord(text, word); }
    internal static bool StartsWithKeyword(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// The only member of these classes that calls PreviousNonWhitespaceChar.
    /// </summary>
    internal static char PreviousNonSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Takes an opening index and a BracketType and calls GetBracketContents, as the
    /// GetBracketContents members do.
    /// </summary>
    internal static string SubstringInBetweenTwoChars(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    /// <summary>
    /// Calls IndexOfWord, not IndexOfUnqualifiedWord, from the caller's startIndex and leaves the
    /// flags to that overload.
    /// </summary>
    internal static int IndexOfOutsideStrings(string text, string word, int startIndex) { return StringFunctions.IndexOfWord(text, word, startIndex); }
    internal static int IndexOfOutsideStrings(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static char NextNonSpaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Passes includeLiterals unchanged, as the CountOccurrences members of StringUtilities and
    /// TangibleGlobal do.
    /// </summary>
    internal static int CountOccurrences(string text, string value, bool includeLiterals) { return StringFunctions.CountOccurrences(text, value, includeLiterals); }
    /// <summary>
    /// Four-argument ReplaceWordIncludingLiterals, which leaves the word-boundary and case flags to
    /// that overload; text changes through ref.
    /// </summary>
    internal static void ReplaceText(ref string text, string oldWord, string newWord, bool replaceAll) { StringFunctions.ReplaceWordIncludingLiterals(ref text, oldWord, newWord, replaceAll); }
    internal static void ReplaceText(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWordIncludingLiterals(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls SplitOutsideGroups with the separator; this member does no rounding step of its own.
    /// </summary>
    internal static string[] SplitWithRounding(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static bool EqualsIgnoreCase(string first, string second) { return StringFunctions.EqualsIgnoreCase(first, second); }
    /// <summary>
    /// Passes index unchanged to FindStringLiteralEnd.
    /// </summary>
    internal static int FindEndOfStringLiteral(string text, int index) { return StringFunctions.FindStringLiteralEnd(text, index); }
    /// <summary>
    /// Makes the same FindClosingBracket call as StringUtility.FindClosingBrace.
    /// </summary>
    internal static int FindIndexOfClosingDelimiter(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// FindIndexOfOpeningBracket below makes the same call with the same arguments.
    /// </summary>
    internal static int FindIndexOfOpeningDelimiter(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static string GetLastWord(string text) { return StringFunctions.GetLastWord(text); }
    /// <summary>
    /// Passes the whole text to GetTrailingIdentifier, so there is no position to read back from.
    /// </summary>
    internal static string GetPrecedingIdentifier(string text) { return StringFunctions.GetTrailingIdentifier(text); }
    /// <summary>
    /// Calls CapitalizeWords, as TangibleGlobal.ToVBKeyword does.
    /// </summary>
    internal static string Capitalize(string text) { return StringFunctions.CapitalizeWords(text); }
    internal static string GetFirstWord(string text) { return StringFunctions.GetFirstWord(text); }
    internal static string GetLeadingIdentifier(string text) { return StringFunctions.GetLeadingIdentifier(text); }
    /// <summary>
    /// Calls GetPrecedingExpression; GetRightOperand below reaches the matching
    /// GetFollowingExpression.
    /// </summary>
    internal static string GetLeftOperand(string code, int position, bool allowKeywords) { return StringFunctions.GetPrecedingExpression(code, position, allowKeywords); }
    /// <summary>
    /// allowGenerics and includeOperators are passed to GetFollowingExpression in this order.
    /// </summary>
    internal static string GetRightOperand(string code, int position, bool allowGenerics, bool includeOperators) { return StringFunctions.GetFollowingExpression(code, position, allowGenerics, includeOperators); }
    /// <summary>
    /// Passes position unchanged to GetHexDigitCount.
    /// </summary>
    internal static int CountHexDigits(string text, int position) { return StringFunctions.GetHexDigitCount(text, position); }
    /// <summary>
    /// Calls FindEnclosingOpeningBracket with an index, where FindIndexOfOpeningDelimiter passes a
    /// closingIndex to FindOpeningBracket.
    /// </summary>
    internal static int FindIndexOfEnclosingOpeningDelimiter(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static int FindIndexOfOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static bool IsInsideCharLiteral(string text, int index) { return StringFunctions.IsInCharLiteral(text, index); }
    /// <summary>
    /// TangibleStringBuilder.IsInsideQuotes makes the same IsInStringLiteral call.
    /// </summary>
    internal static bool IsInsideStringLiteral(string text, int index) { return StringFunctions.IsInStringLiteral(text, index); }
    internal static bool IsWithinDelimiters(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static string[] SplitLines(string text) { return StringFunctions.SplitLines(text); }
    /// <summary>
    /// Read-only view of the shared StringFunctions.StoredText, which StringUtils.CurrentIndent
    /// also sets, so it returns whatever value was stored last.
    /// </summary>
    internal static string InsertedLineMarker { get { return StringFunctions.StoredText; } }
    /// <summary>
    /// Passes keptChars to KeepOnlyChars, the same call TangibleGlobal.RemoveBracketContents makes.
    /// </summary>
    internal static string ReplaceBracketGroups(string text, string keptChars) { return StringFunctions.KeepOnlyChars(text, keptChars); }
}
