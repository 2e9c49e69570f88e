/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class SourceText
{
    /// <summary>
    /// Forwards text, word, startIndex and the two flags to IndexOfUnqualifiedWord and returns its
    /// index as is.
    /// </summary>
    internal static int FindIdentifierFromPosition(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static string[] SplitOutsideBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// Makes the same call with the same five arguments as FindIdentifierFromPosition, so both give
    /// the same index for the same inputs.
    /// </summary>
    internal static int FindIdentifier(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Has no return value; the caller's string variable receives whatever ReplaceAt leaves in
    /// text.
    /// </summary>
    internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
}
