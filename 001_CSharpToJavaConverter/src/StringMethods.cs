/// <summary>
/// The name some callers use for members of StringFunctions, LorriVik.ExtensionMethods, StringExtensions and Utilities; each member calls the existing one.
/// </summary>
internal static class StringMethods
{
    /// <summary>
    /// Both offset overloads pass the offset straight to the matching
    /// LorriVik.ExtensionMethods.IndexOf overload.
    /// </summary>
    internal static int IndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    internal static int IndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    /// <summary>
    /// GetShortName returns StringFunctions.GetTrailingIdentifier of the whole text.
    /// </summary>
    internal static string GetShortName(string text) { return StringFunctions.GetTrailingIdentifier(text); }
    /// <summary>
    /// The three IndexOfUnquoted overloads go to two targets: this string form calls
    /// StringFunctions.IndexOfWord, while the char form and the five-argument form below call
    /// Utilities.IndexOfOutside.
    /// </summary>
    internal static int IndexOfUnquoted(string text, string word, int startIndex) { return StringFunctions.IndexOfWord(text, word, startIndex); }
    internal static int IndexOfUnquoted(string text, char find, int start, bool ignoreBoundary) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary); }
    internal static int IndexOfUnquoted(string text, string find, int start, bool ignoreBoundary, bool matchCase) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary, matchCase); }
    /// <summary>
    /// IndexOfKeyword calls StringFunctions.IndexOfUnqualifiedWord, a different method from the
    /// IndexOfWord behind IndexOfUnquoted, with the same arguments.
    /// </summary>
    internal static int IndexOfKeyword(string text, string word, int startIndex) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex); }
    internal static int IndexOfKeyword(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static bool StartsWith(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    /// <summary>
    /// The two GetEnclosedText overloads take different routes: a bracket kind goes to
    /// GetBracketContents, and a pair of indexes goes to StringExtensions.SubstringInBetween.
    /// </summary>
    internal static string GetEnclosedText(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string GetEnclosedText(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// Always starts the search at index 0 and reports true for any index above -1; for example, a
    /// match at 0 gives true and a return of -1 gives false.
    /// </summary>
    internal static bool ContainsWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, 0, ignoreWordBoundary, caseSensitive) > -1; }
    internal static bool EndsWith(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static bool EndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static int FindClosingBracket(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// SplitOutsideGroups and SplitArguments further down make the identical call, so they always
    /// return the same pieces for the same text and separator.
    /// </summary>
    internal static string[] SplitOutsideGroups(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static int FindOpeningBracket(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    /// <summary>
    /// GetWordBefore passes allowKeywords unchanged to StringFunctions.GetPrecedingExpression.
    /// </summary>
    internal static string GetWordBefore(string code, int position, bool allowKeywords) { return StringFunctions.GetPrecedingExpression(code, position, allowKeywords); }
    internal static string ReadIdentifier(string text) { return StringFunctions.GetLeadingIdentifier(text); }
    /// <summary>
    /// text is by ref, so the string ReplaceAt assigns reaches the caller's variable.
    /// </summary>
    internal static void ReplaceAt(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static string[] SplitArguments(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static string GetIndentation(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static bool IsInsideGroup(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    /// <summary>
    /// IsList returns StringFunctions.ContainsOutsideLiterals(text, value) as it is.
    /// </summary>
    internal static bool IsList(string text, string value) { return StringFunctions.ContainsOutsideLiterals(text, value); }
    internal static int LastIndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
    /// <summary>
    /// ReadQualifiedName calls GetLeadingQualifiedIdentifier, while ReadIdentifier above calls
    /// GetLeadingIdentifier.
    /// </summary>
    internal static string ReadQualifiedName(string text) { return StringFunctions.GetLeadingQualifiedIdentifier(text); }
    /// <summary>
    /// text is by ref, and the three flags pass on in the same order to
    /// StringFunctions.ReplaceWord.
    /// </summary>
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
}
