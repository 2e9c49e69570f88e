/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class Tangible_Text
{
    /// <summary>
    /// This is a getter rather than a field, so every read fetches StringFunctions.NewLine again.
    /// </summary>
    internal static string NewLine { get { return StringFunctions.NewLine; } }
    /// <summary>
    /// Forwards the first five arguments in order to StringFunctions.IndexOfUnqualifiedWord, not
    /// StringFunctions.IndexOfWord.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// text is passed by ref, so the caller's own variable ends up holding whatever
    /// StringFunctions.ReplaceUnqualifiedWord leaves in it.
    /// </summary>
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string[] SplitOutsideParens(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static string LeadingWhitespace(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static char NextNonSpace(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// text is by ref. index and length pass through with no check here, so any range rule is the
    /// one StringFunctions.ReplaceAt applies.
    /// </summary>
    internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
}
