/// <summary>
/// The name some callers use for members of StringFunctions, Utilities, StringHelper and ConversionUtilities; each member calls the existing one.
/// </summary>
internal static class ConvertCSharpAndJavaCommon
{
    /// <summary>
    /// Each member hands its arguments to one member of StringFunctions, Utilities, StringHelper or
    /// ConversionUtilities and returns that member's result unchanged.
    /// </summary>
    internal static string LeadingWhitespace(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static string Newline { get { return StringFunctions.NewLine; } }
    /// <summary>
    /// The names here do not match their targets. ReplaceWord calls ReplaceUnqualifiedWord, while
    /// ReplaceText calls StringFunctions.ReplaceWord, so a caller must pick by the target it needs.
    /// </summary>
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// IndexOfWord calls IndexOfUnqualifiedWord, not StringFunctions.IndexOfWord; the string
    /// overload of IndexOfCode is the one that reaches StringFunctions.IndexOfWord.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// The two IndexOfCode overloads share a name but not a target: the char form calls
    /// Utilities.IndexOfOutside and the string form calls StringFunctions.IndexOfWord.
    /// </summary>
    internal static int IndexOfCode(string text, char find, int start, bool ignoreBoundary) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary); }
    internal static int IndexOfCode(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static void ReplaceRange(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static string[] SplitLines(string text) { return StringFunctions.SplitLines(text); }
    /// <summary>
    /// SplitOutsideBrackets is SplitOutsideGroups, the split ConvertArrayInitializer uses to take
    /// an initializer apart into its elements.
    /// </summary>
    internal static string[] SplitOutsideBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static void ReplaceText(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static char PreviousNonSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// CurrentIndent reads and writes the static StringFunctions.StoredText, so a value set here is
    /// what every other reader of StoredText sees.
    /// </summary>
    internal static string CurrentIndent { get { return StringFunctions.StoredText; } set { StringFunctions.StoredText = value; } }
    internal static string ExtractStringLiteral(string text) { return StringFunctions.GetLeadingStringLiteral(text); }
    internal static bool IsBooleanLiteral(string word) { return StringFunctions.IsSpecialLiteralKeyword(word); }
    internal static bool IsStringLiteral(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
    internal static char NextNonSpaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// RemoveIndent and ReplaceIndent change line in place through ref, while AdjustIndent below
    /// returns a new string and leaves its argument as it was.
    /// </summary>
    internal static void RemoveIndent(ref string line, int length) { StringHelper.RemoveIndent(ref line, length); }
    internal static void ReplaceIndent(ref string line, string oldIndent, string newIndent) { StringHelper.ReplaceIndent(ref line, oldIndent, newIndent); }
    internal static string AdjustIndent(string line) { return ConversionUtilities.ConvertLeadingSpacesToTabs(line); }
}
