/// <summary>
/// The name ExpressionConverter uses for members of StringFunctions; each member calls the
/// existing one.
/// </summary>
internal static class Supported
{
    /// <summary>
    /// Calls ReplaceUnqualifiedWord; text changes through ref.
    /// </summary>
    internal static void ConvertSupportedLiteral(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls ReplaceWord, a different method from the one ConvertSupportedLiteral calls, although
    /// both take the same six arguments; text changes through ref.
    /// </summary>
    internal static void ReplaceSupportedLiteral(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls IndexOfUnqualifiedWord, with both the word-boundary and the case flag set by the
    /// caller.
    /// </summary>
    internal static int IndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// text is passed by ref, so the string ReplaceAt assigns becomes the caller's variable.
    /// </summary>
    internal static void ReplaceAtLocation(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Makes the SplitOutsideGroups call that the Split members of the other classes also make.
    /// </summary>
    internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
}
