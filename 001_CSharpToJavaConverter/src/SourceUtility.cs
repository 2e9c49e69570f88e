/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class SourceUtility
{
    /// <summary>
    /// Has the same target as SourceText.ReplaceRange; the result comes back only through the ref
    /// text.
    /// </summary>
    internal static void ReplaceAt(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Goes to ReplaceUnqualifiedWord, whereas ReplaceOccurrence below goes to ReplaceWord; these
    /// are two different StringFunctions members despite the shared parameter list.
    /// </summary>
    internal static void ReplaceAll(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Gives the same split as SourceText.SplitOutsideBrackets; the array is whatever
    /// SplitOutsideGroups returns.
    /// </summary>
    internal static string[] SplitArguments(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static int FindWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// LookAheadChar and LookBehindChar map to NextNonWhitespaceChar and PreviousNonWhitespaceChar,
    /// with startIndex passed unchanged.
    /// </summary>
    internal static char LookAheadChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static void ReplaceOccurrence(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static char LookBehindChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Takes no start index; the two flags go through in the same order as in FindWord.
    /// </summary>
    internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
}
