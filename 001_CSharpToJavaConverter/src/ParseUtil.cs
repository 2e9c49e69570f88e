/// <summary>
/// The name some callers use for members of StringFunctions and StringHelper; each member calls the existing one.
/// </summary>
internal static class ParseUtil
{
    /// <summary>
    /// The two IndexOutside overloads reach different helpers. The char search goes to
    /// StringHelper.IndexOfCode, and the word search goes to StringFunctions.IndexOfWord, which
    /// gets the ignoreWordBoundary and caseSensitive flags unchanged.
    /// </summary>
    internal static int IndexOutside(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int IndexOutside(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static char NextNonSpace(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static string[] SplitOutside(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// The count comes before the text, in the same order as StringFunctions.Repeat.
    /// </summary>
    internal static string Repeat(int count, string text) { return StringFunctions.Repeat(count, text); }
    /// <summary>
    /// Forwards to IsSpecialLiteralKeyword, so its answer is whatever that method gives for the
    /// word.
    /// </summary>
    internal static bool IsBooleanLiteral(string word) { return StringFunctions.IsSpecialLiteralKeyword(word); }
    internal static bool IsCharLiteral(string text) { return StringFunctions.IsCharLiteral(text); }
    internal static bool IsStringLiteral(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
    internal static string KeepChars(string text, string allowedChars) { return StringFunctions.KeepOnlyChars(text, allowedChars); }
    internal static char PreviousNonSpace(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Forwards to ReplaceWordIncludingLiterals with all five arguments in the same order.
    /// replaceAll, ignoreWordBoundary and caseSensitive keep the meaning they have in that method.
    /// </summary>
    internal static void ReplaceText(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWordIncludingLiterals(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
}
