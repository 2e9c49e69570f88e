/// <summary>
/// The name some callers use for members of StringFunctions and StringHelper; each member calls the existing one.
/// </summary>
internal static class CodeStringFunctions
{
    /// <summary>
    /// Calls IndexOfUnqualifiedWord, while the string overload of IndexOf with the same arguments
    /// calls IndexOfWord, so the two names reach different helpers.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// This char overload goes to StringHelper.IndexOfCode; the compiler picks between it and the
    /// word overload by the type of the second argument.
    /// </summary>
    internal static int IndexOf(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int IndexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// NextNonWhiteSpaceChar and PreviousNonWhiteSpaceChar keep the capital S their callers use,
    /// but they call the StringFunctions names spelled with a lowercase s.
    /// </summary>
    internal static char NextNonWhiteSpaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static char PreviousNonWhiteSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static string[] Split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static string GetIndentation(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    /// <summary>
    /// Goes to ContainsOutsideLiterals rather than string.Contains, so the matching is left to that
    /// helper instead of a plain substring test.
    /// </summary>
    internal static bool Contains(string text, string value) { return StringFunctions.ContainsOutsideLiterals(text, value); }
    internal static string[] GetLines(string text) { return StringFunctions.SplitLines(text); }
}
