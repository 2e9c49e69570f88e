/// <summary>
/// The name some callers use for members of StringFunctions and StringHelper; each member calls the existing one.
/// </summary>
internal static class CodeText
{
    /// <summary>
    /// ReplaceAt and replace differ only in the case of their first letter, and both call
    /// ReplaceAt. C# names are case-sensitive, so the two exist side by side.
    /// </summary>
    internal static void ReplaceAt(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static bool EndsWithText(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls IndexOfUnqualifiedWord, while IndexOfText on this class calls IndexOfWord. This is the
    /// reverse of CodeSearch, where IndexOfText calls IndexOfUnqualifiedWord, so the same name on
    /// the two classes does not reach the same helper.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static void replace(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static int IndexOfText(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// SplitTopLevel, SplitArguments, split and SplitInCode all call SplitOutsideGroups with the
    /// separator as given.
    /// </summary>
    internal static string[] SplitTopLevel(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static char NextNonSpaceChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Like charAt here and GetChar on CodeStringMethods, returns what NextNonWhitespaceChar finds
    /// from startIndex. CodeSearch.CharAt calls PreviousNonWhitespaceChar instead.
    /// </summary>
    internal static char CharAt(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// IndexOfIdentifier and indexOfInstance both call IndexOfUnqualifiedWord with the five search
    /// arguments unchanged.
    /// </summary>
    internal static int IndexOfIdentifier(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static int indexOfInstance(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static char PreviousNonSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static string[] SplitArguments(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static int IndexOfString(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// CharBefore, PreviousNonSpaceChar and previousChar all call PreviousNonWhitespaceChar.
    /// </summary>
    internal static char CharBefore(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static int indexOf(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// This six-argument IndexOfCode calls IndexOfWord, while the one on CodeStringHelper with the
    /// same parameters calls IndexOfUnqualifiedWord.
    /// </summary>
    internal static int IndexOfCode(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// The two IndexOfInCode overloads reach different helpers, chosen by the type of the second
    /// argument: a char goes to StringHelper.IndexOfCode and a word goes to IndexOfWord.
    /// </summary>
    internal static int IndexOfInCode(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int IndexOfInCode(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Calls ReplaceUnqualifiedWord, as replaceForVariable does. By contrast, replaceAll and
    /// ReplaceAllText here, and ReplaceAll on CodeSearch and CodeStringHelper, call ReplaceWord.
    /// </summary>
    internal static void ReplaceAll(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void replaceForVariable(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static string[] split(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static bool StartsWithText(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static char charAt(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Goes to StringHelper.LastIndexOfCode, beside the char form of IndexOfInCode, which uses
    /// StringHelper.IndexOfCode.
    /// </summary>
    internal static int LastIndexOfInCode(string text, char character, int startIndex) { return StringHelper.LastIndexOfCode(text, character, startIndex); }
    internal static char previousChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static string[] SplitInCode(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// FindStringLiteralEnd and indexOfClosingQuote make the same call and pass the index
    /// unchanged.
    /// </summary>
    internal static int FindStringLiteralEnd(string text, int index) { return StringFunctions.FindStringLiteralEnd(text, index); }
    internal static int indexOfClosingQuote(string text, int index) { return StringFunctions.FindStringLiteralEnd(text, index); }
    /// <summary>
    /// Calls LastIndexOfWord with the flags unchanged; this class has no backward form that reaches
    /// an unqualified helper.
    /// </summary>
    internal static int LastIndexOfText(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.LastIndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Differs from ReplaceAll only by its lowercase first letter, yet it calls ReplaceWord instead
    /// of ReplaceUnqualifiedWord, so the casing at a call site picks the helper.
    /// </summary>
    internal static void replaceAll(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void ReplaceAllText(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
}
