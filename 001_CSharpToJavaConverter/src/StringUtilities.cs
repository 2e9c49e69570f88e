/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class StringUtilities
{
    internal static int IndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static bool HasExtension(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static int CountOccurrences(string text, string value, bool includeLiterals) { return StringFunctions.CountOccurrences(text, value, includeLiterals); }
    internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
}
