/// <summary>
/// The name some callers use for members of StringFunctions and StringHelper; each member calls the existing one.
/// </summary>
internal static class WordFunctions
{
    /// <summary>
    /// Passes both flags through in the same order; the five-argument overload of _a987._a1039
    /// calls the same method.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Overload resolution picks the target by the second argument: a char such as '(' reaches
    /// StringHelper.CountOccurrences, while a string such as "(" reaches
    /// StringFunctions.CountOccurrences on the next line.
    /// </summary>
    internal static int CountOccurrences(string text, char character, bool includeLiterals) { return StringHelper.CountOccurrences(text, character, includeLiterals); }
    internal static int CountOccurrences(string text, string value, bool includeLiterals) { return StringFunctions.CountOccurrences(text, value, includeLiterals); }
    /// <summary>
    /// Forwards to the same StringFunctions method as _a987._a1067, so both names give the same
    /// result for the same text and start index.
    /// </summary>
    internal static char NextNonBlankChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static string[] SplitOutsideBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
}
