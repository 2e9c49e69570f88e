/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class CodeTextHelper
{
    /// <summary>
    /// The string is passed by ref, so the caller's variable holds whatever ReplaceAt leaves in it,
    /// with index and length forwarded unchanged.
    /// </summary>
    internal static void Replace(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// The three flags go to ReplaceWord in the same order it takes them, so swapping two bool
    /// arguments at a call site would silently change how words match.
    /// </summary>
    internal static void Replace(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// The search starts at startIndex, and the result is whatever IndexOfWord returns, not-found
    /// case included.
    /// </summary>
    internal static int IndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static char GetChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
}
