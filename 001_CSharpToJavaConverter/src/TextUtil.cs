/// <summary>
/// The name some callers use for members of StringFunctions and StringHelper; each member calls the existing one.
/// </summary>
internal static class TextUtil
{
    /// <summary>
    /// Find with a char goes to StringHelper.IndexOfCode, and Find with a string and flags goes to
    /// StringFunctions.IndexOfWord. FindWord takes the same parameters as that Find but goes to
    /// StringFunctions.IndexOfUnqualifiedWord.
    /// </summary>
    internal static string[] SplitAtTopLevel(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static int Find(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int Find(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// text is by ref, so StringFunctions.RemoveExtraSpaces works on the caller's own variable.
    /// </summary>
    internal static void TidySpaces(ref string text) { StringFunctions.RemoveExtraSpaces(ref text); }
    internal static bool StartsWithText(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static int FindWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// text is by ref, and index and length reach StringFunctions.ReplaceAt unchecked.
    /// </summary>
    internal static void ReplaceAt(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Returns StringFunctions.PreviousNonWhitespaceChar for startIndex, the same call
    /// TextSearch.PreviousNonBlankChar makes.
    /// </summary>
    internal static char LastNonSpaceCharAt(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
}
