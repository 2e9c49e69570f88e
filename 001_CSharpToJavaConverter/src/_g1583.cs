/// <summary>
/// The code-aware string functions under a _g build name; each member calls the fullest copy.
/// </summary>
internal static class _g1583
{
    /// <summary>
    /// A read-only property, so each read returns StringFunctions.NewLine at that moment.
    /// </summary>
    internal static string _g1588 { get { return StringFunctions.NewLine; } }
    internal static string ElvaLin_g1590(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static bool ElvaLin_g1595(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static bool Copyright_LorriVik_g1600(string text) { return StringFunctions.IsCharacterStringLiteral(text); }
    /// <summary>
    /// Calls StringHelper rather than StringFunctions. It shares its name with _g1599._g1604, which
    /// tests a string ending instead.
    /// </summary>
    internal static string _g1604(string word) { return StringHelper.CapitalizeFirst(word); }
    /// <summary>
    /// text is passed by ref, so the caller's string is replaced with what ReplaceAt leaves in it.
    /// </summary>
    internal static void _g1612(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Has the same parameters as the two _g1615 names below, which call ReplaceUnqualifiedWord
    /// instead of ReplaceWord. Swapping between these names changes the target function without any
    /// compile error.
    /// </summary>
    internal static void _g1613(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void Copyright_LorriVik_g1615(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void ElvaLin_g1615(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string[] _g1621(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// The two _g1623 overloads reach different classes. A char argument goes to
    /// StringHelper.IndexOfCode, while a string word with two flags goes to
    /// StringFunctions.IndexOfWord.
    /// </summary>
    internal static int _g1623(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int _g1623(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static int _g1626(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// includeLiterals passes straight to CountOccurrences.
    /// </summary>
    internal static int _g1643(string text, string value, bool includeLiterals) { return StringFunctions.CountOccurrences(text, value, includeLiterals); }
    /// <summary>
    /// Both this and _g1649 return a char, not an index, so a caller that needs the position must
    /// search again.
    /// </summary>
    internal static char _g1647(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static char _g1649(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
}
