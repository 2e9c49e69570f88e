/// <summary>
/// The name some callers use for members of StringFunctions, LorriVik.ExtensionMethods and StringHelper; each member calls the existing one.
/// </summary>
internal static class TextSearch
{
    /// <summary>
    /// The second argument's type picks between these overloads: a char goes to the char form of
    /// LorriVik.ExtensionMethods.StartsWith, and a string to the string form.
    /// </summary>
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool StartsWith(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    /// <summary>
    /// IndexOfKeyword and both IndexOfWord overloads use StringFunctions.IndexOfUnqualifiedWord.
    /// The string forms of IndexOfCode and IndexOfOutsideStrings, and IndexOfText,
    /// IndexOfIdentifier and IndexOfWordOutsideStrings, use StringFunctions.IndexOfWord instead.
    /// </summary>
    internal static int IndexOfKeyword(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// text passes by ref, so the caller's variable receives what StringFunctions.ReplaceAt leaves
    /// in it.
    /// </summary>
    internal static void ReplaceAt(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    /// <summary>
    /// Makes the same call as the two-argument StartsWith and startsWith. The four-argument
    /// overload goes to StringFunctions.StartsWithWord with boundary and case flags.
    /// </summary>
    internal static bool StartsWithText(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool StartsWithText(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static bool EndsWithText(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// With a char and start, IndexOfCode uses StringHelper.IndexOfCode. With a string and two
    /// flags, it uses StringFunctions.IndexOfWord.
    /// </summary>
    internal static int IndexOfCode(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int IndexOfCode(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Starts at index 0 and calls the three-argument StringFunctions.IndexOfUnqualifiedWord,
    /// leaving boundary and case handling to that overload.
    /// </summary>
    internal static int IndexOfWord(string text, string word) { return StringFunctions.IndexOfUnqualifiedWord(text, word, 0); }
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfUnqualifiedWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static bool EndsWith(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static bool EndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    /// <summary>
    /// The two- and three-argument IndexOf overloads go to LorriVik.ExtensionMethods, and a char or
    /// string second argument picks the form.
    /// </summary>
    internal static int IndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int IndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    internal static int IndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static string[] SplitOutsideBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// C# names are case-sensitive, so indexOf, startsWith, startsWithChar, indexOfChar and
    /// lastIndexOf are separate members from their capitalized forms. They still reach the same
    /// LorriVik.ExtensionMethods calls.
    /// </summary>
    internal static int indexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int indexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static int IndexOfText(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static bool StartsWithKeyword(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Overload choice works as it does for IndexOfCode. A char with a start goes to
    /// StringHelper.IndexOfCode, and a string with flags goes to StringFunctions.IndexOfWord.
    /// </summary>
    internal static int IndexOfOutsideStrings(string text, char character, int startIndex) { return StringHelper.IndexOfCode(text, character, startIndex); }
    internal static int IndexOfOutsideStrings(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// NextNonBlankChar and CharAt both return StringFunctions.NextNonWhitespaceChar for
    /// startIndex, so they give the same char for the same arguments.
    /// </summary>
    internal static char NextNonBlankChar(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static char CharAt(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static int LastIndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
    internal static int LastIndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    /// <summary>
    /// PreviousNonBlankChar, PreviousNonSpaceChar and CharAtOrDefault all return
    /// StringFunctions.PreviousNonWhitespaceChar for the same arguments.
    /// </summary>
    internal static char PreviousNonBlankChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// SplitOutsideBrackets and SplitTopLevel both call StringFunctions.SplitOutsideGroups.
    /// </summary>
    internal static string[] SplitTopLevel(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static bool startsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static char CharAtOrDefault(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// GetIndent and LeadingWhitespace both return StringFunctions.GetLeadingWhitespace of the
    /// text.
    /// </summary>
    internal static string GetIndent(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    internal static int indexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    internal static int lastIndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    /// <summary>
    /// This is a getter, so each read fetches StringFunctions.NewLine again.
    /// </summary>
    internal static string NewLine { get { return StringFunctions.NewLine; } }
    /// <summary>
    /// Returns TargetLanguage.ConvertTypeName of the keyword.
    /// </summary>
    internal static string TranslateKeyword(string keyword) { return TargetLanguage.ConvertTypeName(keyword); }
    /// <summary>
    /// Returns LorriVik.ExtensionMethods.StripSpaces of the input.
    /// </summary>
    internal static string RemoveWhitespace(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    /// <summary>
    /// FindExpressionStart, FindStartBefore, and the string forms of LastIndexOf and lastIndexOf
    /// all call LorriVik.ExtensionMethods.LastIndexOf with offset unchanged, so they return the
    /// same index.
    /// </summary>
    internal static int FindExpressionStart(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static int FindStartBefore(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static int IndexOfIdentifier(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static int IndexOfWordOutsideStrings(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static string LeadingWhitespace(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    /// <summary>
    /// Returns the bool from StringFunctions.ContainsOutsideLiterals.
    /// </summary>
    internal static bool ContainsCode(string text, string value) { return StringFunctions.ContainsOutsideLiterals(text, value); }
    /// <summary>
    /// Uses StringFunctions.LastIndexOfWord, the only word search in this class that goes to a
    /// LastIndexOf method.
    /// </summary>
    internal static int LastIndexOfText(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.LastIndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static char PreviousNonSpaceChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// ReplaceFirst and ReplaceWord make the identical StringFunctions.ReplaceWord call, replaceAll
    /// included. Whether one match or all are changed follows that argument, not the member's name.
    /// </summary>
    internal static void ReplaceFirst(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Returns StringFunctions.SplitLines of the text, the same call TextSplitter.SplitLines makes.
    /// </summary>
    internal static string[] SplitLines(string text) { return StringFunctions.SplitLines(text); }
    internal static bool StartsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static bool startsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
}
