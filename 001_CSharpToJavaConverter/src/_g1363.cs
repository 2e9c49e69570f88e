/// <summary>
/// The code-aware string functions under a _g build name; each member calls the fullest copy.
/// </summary>
internal static class _g1363
{
    /// <summary>
    /// Read-only property with no setter. Each read fetches StringFunctions.NewLine again, so it
    /// reflects that member's value at the moment of access.
    /// </summary>
    internal static string _g1368 { get { return StringFunctions.NewLine; } }
    /// <summary>
    /// This member and the next return the same GetLeadingWhitespace result for the same text.
    /// </summary>
    internal static string Copyright_LorriVik_g1370(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static string ElvaLin_g1370(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static string[] _g1372(string text) { return StringFunctions.SplitLines(text); }
    /// <summary>
    /// The two StartsWithWord forwarders pass ignoreWordBoundary and caseSensitive through in the
    /// caller's order, so each flag keeps its meaning at the callee.
    /// </summary>
    internal static bool Copyright_LorriVik_g1375(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static bool ElvaLin_g1375(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Same flag order as the StartsWithWord forwarders above, but matching at the end of text
    /// through EndsWithWord.
    /// </summary>
    internal static bool _g1376(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static bool _g1378(string text) { return StringFunctions.IsCharacterStringLiteral(text); }
    internal static bool Copyright_LorriVik_g1380(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
    internal static bool Copyright_LorriVik_g1385(string text, string allowedChars) { return StringFunctions.ContainsCharNotIn(text, allowedChars); }
    /// <summary>
    /// text is ref, so ReplaceAt's result is written back to the caller's variable. index and
    /// length are passed on as given.
    /// </summary>
    internal static void _g1391(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Both replace forwarders take text by ref and pass the three flags through in the same order.
    /// This one calls ReplaceWord and the next calls ReplaceUnqualifiedWord.
    /// </summary>
    internal static void _g1392(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void _g1393(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string[] _g1397(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// Two overloads share this name. The char overload goes to StringHelper.IndexOfCode and the
    /// word overload below goes to StringFunctions.IndexOfWord, so the second argument's type alone
    /// picks which one runs.
    /// </summary>
    internal static int _g1399(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int _g1399(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// This member and the two after it all forward to IndexOfUnqualifiedWord with the same
    /// arguments, so any of the three names returns the same index.
    /// </summary>
    internal static int CopyrightDorbevoSoftware_Solutions_g1400(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static int Copyright_LorriVik_g1400(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static int ElvaLin_g1400(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// NextNonWhitespaceChar here and PreviousNonWhitespaceChar below both take startIndex from the
    /// caller unchanged and return a single char.
    /// </summary>
    internal static char _g1413(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static char Copyright_LorriVik_g1415(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
}
