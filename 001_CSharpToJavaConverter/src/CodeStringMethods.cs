/// <summary>
/// The name some callers use for members of StringFunctions and StringHelper; each member calls the existing one.
/// </summary>
internal static class CodeStringMethods
{
    /// <summary>
    /// Despite the name, returns what NextNonWhitespaceChar finds from startIndex, not the
    /// character at startIndex itself.
    /// </summary>
    internal static char GetChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static void Replace(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// IndexOfWholeWord and IndexOf both call IndexOfWord with the same five arguments.
    /// </summary>
    internal static int IndexOfWholeWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static int IndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls StringHelper.IndentOf with the argument 1 on every read, so nothing is kept here
    /// between reads.
    /// </summary>
    internal static string IndentSpaces { get { return StringHelper.IndentOf(1); } }
    internal static char PreviousNonWhitespaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
}
