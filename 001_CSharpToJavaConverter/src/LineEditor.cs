/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class LineEditor
{
    /// <summary>
    /// The text is passed by ref so that the edited string from StringFunctions.ReplaceAt lands
    /// back in the caller's variable. Strings are immutable, so this is the only way the change
    /// reaches the caller.
    /// </summary>
    internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static string[] SplitOutsideBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// The arguments keep IndexOfWord's order one for one, so a call can move between this name and
    /// StringFunctions.IndexOfWord without reordering.
    /// </summary>
    internal static int FindWholeWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static string GetIndentation(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static char PreviousNonWhitespaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static char NextNonWhitespaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// This edits by matching oldWord rather than by position as ReplaceRange does. The three flags
    /// pass through unchanged.
    /// </summary>
    internal static void ReplaceAll(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
}
