/// <summary>
/// The name some callers use for members of StringFunctions, LorriVik.ExtensionMethods and StringHelper; each member calls the existing one.
/// </summary>
internal static class StringUtils
{
    /// <summary>
    /// Calls GetLeadingWhitespace, as Support.GetIndentation and TangibleGlobal.GetIndentation do.
    /// </summary>
    internal static string GetIndent(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    /// <summary>
    /// Reads StringFunctions.NewLine on every get, so the value is not stored in this class.
    /// </summary>
    internal static string NewLine { get { return StringFunctions.NewLine; } }
    /// <summary>
    /// The only member here that calls StringHelper; the three arguments are passed unchanged.
    /// </summary>
    internal static int IndexOfIgnoreCase(string text, string find, int startIndex) { return StringHelper.IndexOfIgnoreCase(text, find, startIndex); }
    /// <summary>
    /// Starts IndexOfUnqualifiedWord at 0 and leaves the word-boundary and case flags to that
    /// overload.
    /// </summary>
    internal static int IndexOfWord(string text, string word) { return StringFunctions.IndexOfUnqualifiedWord(text, word, 0); }
    /// <summary>
    /// Same call as the two-argument form, but the search starts at the caller's startIndex.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex); }
    /// <summary>
    /// The caller sets both the word-boundary rule and the case rule.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Changes text through ref by calling ReplaceUnqualifiedWord, the target
    /// Support.ReplaceKeyword also uses, and not the ReplaceWord that several Replace names reach.
    /// </summary>
    internal static void ReplaceKeyword(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static bool StartsWithKeyword(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls EndsWithWord, as StringUtilities.HasExtension does.
    /// </summary>
    internal static bool EndsWith(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static string[] SplitLines(string text) { return StringFunctions.SplitLines(text); }
    /// <summary>
    /// Calls IndexOfWord, not IndexOfUnqualifiedWord, so the IndexOfText and IndexOfWord names in
    /// this class reach different searches.
    /// </summary>
    internal static int IndexOfText(string text, string word, int startIndex) { return StringFunctions.IndexOfWord(text, word, startIndex); }
    internal static int IndexOfText(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static string GetBracketContents(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    /// <summary>
    /// text is passed by ref, so the string ReplaceAt assigns becomes the caller's variable.
    /// </summary>
    internal static void ReplaceAt(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Calls the char overload of ExtensionMethods.StartsWith.
    /// </summary>
    internal static bool StartsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static string GetLastWord(string text) { return StringFunctions.GetLastWord(text); }
    /// <summary>
    /// Gets and sets the shared static StringFunctions.StoredText, so a value set here is what
    /// Support.InsertedLineMarker then returns.
    /// </summary>
    internal static string CurrentIndent { get { return StringFunctions.StoredText; } set { StringFunctions.StoredText = value; } }
    internal static int FindClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// Calls GetPrecedingExpression, as Support.GetLeftOperand does.
    /// </summary>
    internal static string GetExpressionBefore(string code, int position, bool allowKeywords) { return StringFunctions.GetPrecedingExpression(code, position, allowKeywords); }
    internal static bool IsInsideBrackets(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    /// <summary>
    /// Calls LastIndexOfWord and passes startIndex unchanged.
    /// </summary>
    internal static int LastIndexOfText(string text, string word, int startIndex) { return StringFunctions.LastIndexOfWord(text, word, startIndex); }
    /// <summary>
    /// Calls ReplaceWordIncludingLiterals, a different method from the ReplaceUnqualifiedWord that
    /// ReplaceKeyword uses; text changes through ref.
    /// </summary>
    internal static void ReplaceText(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWordIncludingLiterals(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Passes the whole text to GetLeadingStringLiteral.
    /// </summary>
    internal static string ExtractStringLiteral(string text) { return StringFunctions.GetLeadingStringLiteral(text); }
    /// <summary>
    /// FindOpeningBracket and FindOpeningBracketFrom make the same call with the same arguments.
    /// </summary>
    internal static int FindOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static int FindOpeningBracketFrom(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    internal static string GetFirstWord(string text) { return StringFunctions.GetFirstWord(text); }
    /// <summary>
    /// Char overload of ExtensionMethods.IndexOf, with no start index.
    /// </summary>
    internal static int IndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    /// <summary>
    /// Starts IndexOfWord at 0 and leaves both flags to that overload.
    /// </summary>
    internal static int IndexOfWholeWord(string text, string word) { return StringFunctions.IndexOfWord(text, word, 0); }
    /// <summary>
    /// Makes the same NextNonWhitespaceChar call as StringUtility.GetNextChar.
    /// </summary>
    internal static char NextNonSpaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Calls ExtensionMethods.StripSpaces.
    /// </summary>
    internal static string RemoveWhitespace(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    /// <summary>
    /// Split and SplitOutsideBrackets make the same SplitOutsideGroups call.
    /// </summary>
    internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static string[] SplitOutsideBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// String overload of ExtensionMethods.StartsWith, unlike the char overload StartsWithChar
    /// calls.
    /// </summary>
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
}
