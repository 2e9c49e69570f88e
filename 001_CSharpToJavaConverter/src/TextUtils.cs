/// <summary>
/// The name some callers use for members of StringFunctions and StringHelper; each member calls the existing one.
/// </summary>
internal static class TextUtils
{
    /// <summary>
    /// Because text is passed by ref, ReplaceAt works on the caller's own variable, so the caller's
    /// string becomes whatever ReplaceAt leaves in it.
    /// </summary>
    internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// This forwards to StringFunctions.ReplaceWord, whereas ReplaceWord and ReplaceKeyword below
    /// forward to ReplaceUnqualifiedWord, so these names do not reach the same matching code.
    /// </summary>
    internal static void ReplaceTokens(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string NewLine { get { return StringFunctions.NewLine; } }
    internal static string GetIndentation(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    /// <summary>
    /// One indentation level, as StringHelper.IndentOf(1) gives it, is fetched anew on each access.
    /// </summary>
    internal static string IndentUnit { get { return StringHelper.IndentOf(1); } }
    /// <summary>
    /// This forwards to StringFunctions.IndexOfWord, while the member named IndexOfWord here
    /// forwards to IndexOfUnqualifiedWord instead.
    /// </summary>
    internal static int IndexOfToken(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// It has the same target as IndexOfKeyword, so both names give the same index for the same
    /// arguments.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static char NextNonSpaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static void ReplaceKeyword(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// It has the same target as SplitArguments, so both split on the separator through
    /// StringFunctions.SplitOutsideGroups.
    /// </summary>
    internal static string[] SplitOutsideBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static int IndexOfKeyword(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Despite the name, this reaches ReplaceUnqualifiedWord, the same call ReplaceKeyword makes,
    /// and not the ReplaceWord that ReplaceTokens uses.
    /// </summary>
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string[] SplitArguments(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Unlike most members here, this goes to StringHelper rather than StringFunctions, through
    /// IndexOfCode, searching from startIndex.
    /// </summary>
    internal static int IndexOfCharOutsideStrings(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    /// <summary>
    /// StringFunctions.GetTrailingStringLiteralStart's result is returned unchanged.
    /// </summary>
    internal static int IndexOfStringStart(string text) { return StringFunctions.GetTrailingStringLiteralStart(text); }
    internal static char PreviousNonSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// The count comes before the text, the same argument order that StringFunctions.Repeat takes.
    /// </summary>
    internal static string Repeat(int count, string text) { return StringFunctions.Repeat(count, text); }
}
