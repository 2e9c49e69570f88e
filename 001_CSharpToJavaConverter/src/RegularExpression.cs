/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class RegularExpression
{
    internal static char GetNextNonWhitespaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static int GetAdjacentTextIndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
}
