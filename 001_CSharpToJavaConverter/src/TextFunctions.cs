/// <summary>
/// The name some callers use for members of StringFunctions and StringHelper; each member calls the existing one.
/// </summary>
internal static class TextFunctions
{
    /// <summary>
    /// Replace goes to StringFunctions.ReplaceWord, not ReplaceUnqualifiedWord. text is by ref, so
    /// the change lands in the caller's variable.
    /// </summary>
    internal static void Replace(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static bool StartsWith(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// IndexOf with a char uses StringHelper.IndexOfCode, while the five-argument IndexOf with a
    /// string uses StringFunctions.IndexOfWord. The second argument's type picks the overload and
    /// therefore the search.
    /// </summary>
    internal static int IndexOf(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int IndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// GetTheNextCharacter and GetThePreviousCharacter call StringFunctions.NextNonWhitespaceChar
    /// and PreviousNonWhitespaceChar with startIndex unchanged.
    /// </summary>
    internal static char GetTheNextCharacter(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static string GetIndent(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static char GetThePreviousCharacter(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static void ReplaceAt(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// This is a getter, so each access reads StringFunctions.StoredText as it stands at that
    /// moment.
    /// </summary>
    internal static string IndentCode { get { return StringFunctions.StoredText; } }
    internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static string GetTextEnclosedInDoubleQuotes(string text) { return StringFunctions.GetLeadingStringLiteral(text); }
    /// <summary>
    /// IndexOfWord goes to StringFunctions.IndexOfUnqualifiedWord. The five-argument IndexOf above
    /// takes identical parameters but goes to StringFunctions.IndexOfWord.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Returns StringFunctions.GetFirstWord of the text, the same call TextConverter.GetFirstWord
    /// makes.
    /// </summary>
    internal static string TrimLeadingComment(string text) { return StringFunctions.GetFirstWord(text); }
    /// <summary>
    /// Returns StringHelper.ConvertIndentToTabs of the line.
    /// </summary>
    internal static string NormalizeLine(string line) { return StringHelper.ConvertIndentToTabs(line); }
}
