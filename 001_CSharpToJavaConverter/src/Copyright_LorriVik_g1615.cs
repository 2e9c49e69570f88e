/// <summary>
/// The code-aware string functions under a _g build name (also ElvaLin_g1615); each member calls the fullest copy.
/// </summary>
internal static class Copyright_LorriVik_g1615
{
    internal static string Copyright_LorriVik_g1620 { get { return StringFunctions.NewLine; } }
    internal static string ElvaLin_g1620 { get { return StringFunctions.NewLine; } }
    internal static string _g1622(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    /// <summary>
    /// Read afresh on each access, like the newline properties.
    /// </summary>
    internal static string _g1623 { get { return StringFunctions.StoredText; } }
    internal static string[] _g1624(string text) { return StringFunctions.SplitLines(text); }
    internal static bool _g1627(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls IsCharLiteral, a separate callee from IsCharacterStringLiteral on the next line.
    /// </summary>
    internal static bool _g1631(string text) { return StringFunctions.IsCharLiteral(text); }
    internal static bool _g1632(string text) { return StringFunctions.IsCharacterStringLiteral(text); }
    /// <summary>
    /// The null-keyword test goes to StringHelper, not StringFunctions.
    /// </summary>
    internal static bool _g1633(string literal) { return StringHelper.IsNullKeyword(literal); }
    internal static bool _g1634(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
    internal static string _g1636(string word) { return StringHelper.CapitalizeFirst(word); }
    internal static bool _g1638(string text, string allowedChars) { return StringFunctions.ContainsCharNotIn(text, allowedChars); }
    /// <summary>
    /// Returns the callee's string unchanged.
    /// </summary>
    internal static string Copyright_LorriVik_g1640(string text) { return StringFunctions.GetLeadingStringLiteral(text); }
    /// <summary>
    /// index is passed as given.
    /// </summary>
    internal static bool _g1641(string text, int index) { return StringFunctions.IsEscaped(text, index); }
    /// <summary>
    /// text is ref, so the replacement reaches the caller's variable.
    /// </summary>
    internal static void _g1644(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static void Copyright_LorriVik_g1645(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void ElvaLin_g1645(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Unqualified-word counterpart of the two lines above.
    /// </summary>
    internal static void _g1647(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// separator is passed as received.
    /// </summary>
    internal static string[] _g1653(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// The backward character search goes to StringHelper.LastIndexOfCode.
    /// </summary>
    internal static int _g1654(string text, char character, int startIndex) { return StringHelper.LastIndexOfCode(text, character, startIndex); }
    /// <summary>
    /// Overload by argument type: a char with a start index calls StringHelper.IndexOfCode.
    /// </summary>
    internal static int Copyright_LorriVik_g1655(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    /// <summary>
    /// A string with two bools calls StringFunctions.IndexOfWord instead.
    /// </summary>
    internal static int Copyright_LorriVik_g1655(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// ElvaLin_g1655 repeats the same overload pair under a second name.
    /// </summary>
    internal static int ElvaLin_g1655(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int ElvaLin_g1655(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Unqualified form of the word search.
    /// </summary>
    internal static int _g1658(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// text is ref, so the result replaces the caller's string.
    /// </summary>
    internal static void _g1662(ref string text) { StringFunctions.RemoveExtraSpaces(ref text); }
    /// <summary>
    /// index is passed as given.
    /// </summary>
    internal static bool _g1669(string text, int index) { return StringFunctions.IsInStringLiteral(text, index); }
    /// <summary>
    /// Returns the callee's char.
    /// </summary>
    internal static char _g1679(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Mirror of _g1679.
    /// </summary>
    internal static char _g1681(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Returns the callee's string.
    /// </summary>
    internal static string _g1682(string text) { return StringFunctions.GetFirstWord(text); }
    /// <summary>
    /// The target is StringHelper.ConvertIndentToTabs.
    /// </summary>
    internal static string _g1691(string line) { return StringHelper.ConvertIndentToTabs(line); }
}
