/// <summary>
/// The code-aware string functions under a _g build name; each member calls the fullest copy.
/// </summary>
internal static class _g1378
{
    /// <summary>
    /// Neither property here has a setter. Each read goes to StringFunctions again, so NewLine and
    /// StoredText come back as those members stand at that moment.
    /// </summary>
    internal static string _g1383 { get { return StringFunctions.NewLine; } }
    /// <summary>
    /// This member and the next return the same GetLeadingWhitespace result for the same text.
    /// </summary>
    internal static string Copyright_LorriVik_g1385(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static string ElvaLin_g1385(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    /// <summary>
    /// There is no setter, so StoredText cannot be changed through this name.
    /// </summary>
    internal static string _g1386 { get { return StringFunctions.StoredText; } }
    internal static string[] _g1387(string text) { return StringFunctions.SplitLines(text); }
    internal static bool Copyright_LorriVik_g1390(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static bool _g1391(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// IsCharLiteral here and IsCharacterStringLiteral below are separate calls to two different
    /// StringFunctions methods, not aliases of one another.
    /// </summary>
    internal static bool _g1392(string text) { return StringFunctions.IsCharLiteral(text); }
    internal static bool _g1393(string text) { return StringFunctions.IsCharacterStringLiteral(text); }
    /// <summary>
    /// Unlike most of its neighbours, this forwards to StringHelper rather than StringFunctions.
    /// </summary>
    internal static string _g1397(string word) { return StringHelper.CapitalizeFirst(word); }
    internal static bool _g1399(string text, string allowedChars) { return StringFunctions.ContainsCharNotIn(text, allowedChars); }
    /// <summary>
    /// The leading and trailing literal helpers return whatever string the matching StringFunctions
    /// method returns, unchanged.
    /// </summary>
    internal static string _g1401(string text) { return StringFunctions.GetLeadingStringLiteral(text); }
    internal static string _g1403(string text) { return StringFunctions.GetTrailingStringLiteral(text); }
    /// <summary>
    /// This member and the next both call ReplaceAt. text is ref, so the result lands in the
    /// caller's variable, and index and length are passed on as given.
    /// </summary>
    internal static void Copyright_LorriVik_g1405(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static void ElvaLin_g1405(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Both replace forwarders keep the flag order replaceAll, ignoreWordBoundary, caseSensitive.
    /// This one calls ReplaceWord and the next calls ReplaceUnqualifiedWord.
    /// </summary>
    internal static void _g1406(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void _g1407(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string[] _g1411(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// The char overload calls StringHelper.LastIndexOfCode and the word overload calls
    /// StringFunctions.LastIndexOfWord. The second argument's type decides which runs.
    /// </summary>
    internal static int _g1412(string text, char character, int startIndex) { return StringHelper.LastIndexOfCode(text, character, startIndex); }
    internal static int _g1412(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.LastIndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Same split as the backward search above, but forward: the char overload goes to
    /// StringHelper.IndexOfCode and the word overload to StringFunctions.IndexOfWord.
    /// </summary>
    internal static int _g1413(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int _g1413(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static int _g1414(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// text is ref, so the text RemoveExtraSpaces produces replaces the caller's variable.
    /// </summary>
    internal static void _g1416(ref string text) { StringFunctions.RemoveExtraSpaces(ref text); }
    /// <summary>
    /// The two position checks here and the two end searches below each take a single index into
    /// text, passed on unchanged.
    /// </summary>
    internal static bool Copyright_LorriVik_g1420(string text, int index) { return StringFunctions.IsInCharLiteral(text, index); }
    internal static bool _g1421(string text, int index) { return StringFunctions.IsInStringLiteral(text, index); }
    internal static int _g1422(string text, int index) { return StringFunctions.FindCharLiteralEnd(text, index); }
    internal static int _g1423(string text, int index) { return StringFunctions.FindStringLiteralEnd(text, index); }
    /// <summary>
    /// includeLiterals is forwarded as given, and the returned count is CountOccurrences' result.
    /// </summary>
    internal static int _g1424(string text, string value, bool includeLiterals) { return StringFunctions.CountOccurrences(text, value, includeLiterals); }
    internal static char _g1426(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static char _g1428(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// count comes before text in this signature, matching the order Repeat takes.
    /// </summary>
    internal static string _g1434(int count, string text) { return StringFunctions.Repeat(count, text); }
    /// <summary>
    /// levels goes to StringHelper.IndentOf unchanged, and the indent string it returns is passed
    /// back.
    /// </summary>
    internal static string _g1437(int levels) { return StringHelper.IndentOf(levels); }
    /// <summary>
    /// line is passed by value, so the converted text comes back only as the return value of
    /// ConvertIndentToTabs.
    /// </summary>
    internal static string _g1438(string line) { return StringHelper.ConvertIndentToTabs(line); }
}
