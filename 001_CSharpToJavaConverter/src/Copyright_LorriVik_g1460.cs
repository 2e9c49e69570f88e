/// <summary>
/// The code-aware string functions under a _g build name (also ElvaLin_g1460 and _g1460); each member calls the fullest copy. The sixth argument of the six-argument searches is false at every call.
/// </summary>
internal static class Copyright_LorriVik_g1460
{
    /// <summary>
    /// A property rather than a field, so each read returns StringFunctions.NewLine as it is at
    /// that moment.
    /// </summary>
    internal static string Copyright_LorriVik_g1465 { get { return StringFunctions.NewLine; } }
    internal static string _g1467(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    /// <summary>
    /// Like the newline property, this is read afresh each time, so it reflects
    /// StringFunctions.StoredText when it is read.
    /// </summary>
    internal static string _g1468 { get { return StringFunctions.StoredText; } }
    /// <summary>
    /// The returned array is the one the callee builds.
    /// </summary>
    internal static string[] _g1469(string text) { return StringFunctions.SplitLines(text); }
    /// <summary>
    /// All four arguments go on in the same order.
    /// </summary>
    internal static bool _g1472(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// The three-argument form fixes caseSensitive to true, so _g1473(t, w, b) gives the same
    /// result as _g1473(t, w, b, true).
    /// </summary>
    internal static bool _g1473(string text, string word, bool ignoreWordBoundary) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, true); }
    /// <summary>
    /// The overload is chosen by whether a fourth bool is given.
    /// </summary>
    internal static bool _g1473(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static bool _g1477(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
    /// <summary>
    /// The target here is StringHelper, not StringFunctions.
    /// </summary>
    internal static string _g1479(string word) { return StringHelper.CapitalizeFirst(word); }
    /// <summary>
    /// allowedChars is passed as received.
    /// </summary>
    internal static bool _g1482(string text, string allowedChars) { return StringFunctions.ContainsCharNotIn(text, allowedChars); }
    internal static int _g1489(string text) { return StringFunctions.GetTrailingStringLiteralStart(text); }
    internal static void Copyright_LorriVik_g1490(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static void ElvaLin_g1490(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Same call as the two names above.
    /// </summary>
    internal static void _g1490(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// The short form fixes replaceAll false, ignoreWordBoundary false and caseSensitive true, so
    /// _g1491(ref s, a, b) is _g1491(ref s, a, b, false, false, true).
    /// </summary>
    internal static void _g1491(ref string text, string oldWord, string newWord) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, false, false, true); }
    /// <summary>
    /// The full form passes all three flags through.
    /// </summary>
    internal static void _g1491(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Uses the same short-form defaults (false, false, true) as _g1491, but calls the
    /// unqualified-word replacement.
    /// </summary>
    internal static void _g1494(ref string text, string oldWord, string newWord) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, false, false, true); }
    internal static void _g1494(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Returns the new string instead of changing text through ref.
    /// </summary>
    internal static string _g1497(string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.GetReplacedWord(text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string[] _g1498(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// This search goes to StringHelper.LastIndexOfCode.
    /// </summary>
    internal static int _g1501(string text, char character, int startIndex) { return StringHelper.LastIndexOfCode(text, character, startIndex); }
    /// <summary>
    /// A char second argument selects this overload, which calls Utilities.IndexOfOutside. A string
    /// selects the StringFunctions word searches below.
    /// </summary>
    internal static int _g1502(string text, char find, int start, bool ignoreBoundary) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary); }
    /// <summary>
    /// The five-argument word search forwards every argument.
    /// </summary>
    internal static int _g1502(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static int _g1502(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Unqualified counterpart of _g1502, with the same argument order.
    /// </summary>
    internal static int _g1503(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static int _g1503(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// startIndex is passed as given to the backward word search.
    /// </summary>
    internal static int _g1506(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.LastIndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// includeLiterals is passed through unchanged.
    /// </summary>
    internal static int _g1514(string text, string value, bool includeLiterals) { return StringFunctions.CountOccurrences(text, value, includeLiterals); }
    /// <summary>
    /// Returns the callee's char.
    /// </summary>
    internal static char _g1516(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// The mirror of _g1516, calling PreviousNonWhitespaceChar.
    /// </summary>
    internal static char _g1518(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// count comes before text, unlike the text-first helpers above.
    /// </summary>
    internal static string _g1524(int count, string text) { return StringFunctions.Repeat(count, text); }
}
