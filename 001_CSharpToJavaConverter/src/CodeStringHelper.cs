/// <summary>
/// The name some callers use for members of StringFunctions, Utilities and StringHelper; each member calls the existing one.
/// </summary>
internal static class CodeStringHelper
{
    /// <summary>
    /// Calls ReplaceUnqualifiedWord, whereas ReplaceText, ReplaceAll and ReplaceWord on this class
    /// call ReplaceWord with the same arguments. These four replacement names therefore reach two
    /// different helpers.
    /// </summary>
    internal static void ReplaceWholeWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls IndexOfWord. The six-argument IndexOfCode below has the same parameters but calls
    /// IndexOfUnqualifiedWord.
    /// </summary>
    internal static int FindWholeWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static string NewLine { get { return StringFunctions.NewLine; } }
    /// <summary>
    /// The four IndexOfCode overloads reach three helpers. A char with a start index goes to
    /// StringHelper.IndexOfCode, and a char or string with a boundary flag goes to
    /// Utilities.IndexOfOutside. The six-argument word form goes to IndexOfUnqualifiedWord. Adding
    /// or dropping one argument at a call site therefore switches the helper.
    /// </summary>
    internal static int IndexOfCode(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int IndexOfCode(string text, char find, int start, bool ignoreBoundary) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary); }
    internal static int IndexOfCode(string text, string find, int start, bool ignoreBoundary, bool matchCase) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary, matchCase); }
    internal static int IndexOfCode(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Reads StringFunctions.StoredText on each get, so it returns whatever that member holds at
    /// the time of reading rather than an indent worked out here.
    /// </summary>
    internal static string CurrentIndent { get { return StringFunctions.StoredText; } }
    internal static void ReplaceAt(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// GetIndent and GetIndentation both return GetLeadingWhitespace of the text.
    /// </summary>
    internal static string GetIndent(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static void ReplaceText(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string[] SplitOutsideBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static string GetIndentation(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static bool StartsWithToken(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Like ReplaceWholeWord, this picks the unqualified helper, IndexOfUnqualifiedWord, while
    /// FindWholeWord picks IndexOfWord.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static char NextNonSpaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static string[] SplitArguments(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static char PreviousNonSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Capitalize maps to CapitalizeWords, and CollapseSpaces maps to RemoveExtraSpaces, which
    /// returns its result through the ref argument.
    /// </summary>
    internal static string Capitalize(string text) { return StringFunctions.CapitalizeWords(text); }
    internal static void CollapseSpaces(ref string text) { StringFunctions.RemoveExtraSpaces(ref text); }
    internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Goes to StringHelper.LastIndexOfCode, the StringHelper method beside the IndexOfCode that
    /// the char-and-start overload above uses.
    /// </summary>
    internal static int LastIndexOfCode(string text, char character, int startIndex) { return StringHelper.LastIndexOfCode(text, character, startIndex); }
    internal static bool EndsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Goes to IsInStringLiteral with the same index, so the answer is whatever that helper decides
    /// about literals.
    /// </summary>
    internal static bool IsInsideQuotes(string text, int index) { return StringFunctions.IsInStringLiteral(text, index); }
    internal static void ReplaceAll(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
}
