/// <summary>
/// The name some callers use for members of StringFunctions and Utilities; each member calls the existing one.
/// </summary>
internal static class TextEdit
{
    /// <summary>
    /// ReplaceWord here calls StringFunctions.ReplaceUnqualifiedWord, while ReplaceText below calls
    /// StringFunctions.ReplaceWord with the same six arguments. Which name a caller uses decides
    /// which of the two methods runs.
    /// </summary>
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// The four-argument IndexOfToken takes a char and goes to Utilities.IndexOfOutside. The
    /// six-argument one takes a string and goes to StringFunctions.IndexOfWord. The argument types
    /// alone decide which search runs.
    /// </summary>
    internal static int IndexOfToken(string text, char find, int start, bool ignoreBoundary) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary); }
    internal static int IndexOfToken(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static void ReplaceText(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static char PreviousNonWhitespaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Makes the same StringFunctions.IndexOfWord call as the six-argument IndexOfToken, so the two
    /// return equal positions for equal arguments.
    /// </summary>
    internal static int IndexOfWholeToken(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Returns whatever StringFunctions.IsSpecialLiteralKeyword reports for the word.
    /// </summary>
    internal static bool IsBooleanLiteral(string word) { return StringFunctions.IsSpecialLiteralKeyword(word); }
    internal static bool IsCharacterLiteral(string text) { return StringFunctions.IsCharLiteral(text); }
    internal static bool IsStringLiteral(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
    /// <summary>
    /// NextNonWhitespaceChar and PreviousNonWhitespaceChar keep the names of their StringFunctions
    /// targets and pass startIndex unchanged.
    /// </summary>
    internal static char NextNonWhitespaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Returns StringFunctions.SplitOutsideGroups for the text and separator.
    /// </summary>
    internal static string[] SplitOutsideBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
}
