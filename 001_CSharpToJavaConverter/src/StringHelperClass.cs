/// <summary>
/// The name some callers use for members of StringFunctions, LorriVik.ExtensionMethods and StringExtensions; each member calls the existing one.
/// </summary>
internal static class StringHelperClass
{
    /// <summary>
    /// Holds four BracketType constants named Round, Square, Curly and Angle, each equal to the
    /// BracketType member of the same name, so StringBetweenType.Curly can be passed wherever the
    /// bracket methods below take a BracketType.
    /// </summary>
    internal static class StringBetweenType { internal const BracketType Round = BracketType.Round; internal const BracketType Square = BracketType.Square; internal const BracketType Curly = BracketType.Curly; internal const BracketType Angle = BracketType.Angle; }
    /// <summary>
    /// Forwards to LorriVik.ExtensionMethods.IndexOf(string, char); IndexOfChar(string, char)
    /// further down makes the same call, so the two always return the same index for the same
    /// input.
    /// </summary>
    internal static int IndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    /// <summary>
    /// Forwards to LorriVik.ExtensionMethods.IndexOf(string, string); IndexOfSubstring(string,
    /// string) further down makes the same call.
    /// </summary>
    internal static int IndexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    /// <summary>
    /// The offset is passed on unchanged; IndexOfSubstring with an offset further down makes the
    /// same call.
    /// </summary>
    internal static int IndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    /// <summary>
    /// The four-argument forms pass offset and count straight on, so whatever limits the target
    /// sets on them hold here too.
    /// </summary>
    internal static int IndexOf(string inputString, char c, int offset, int count) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset, count); }
    internal static int IndexOf(string inputString, string substring, int offset, int count) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset, count); }
    /// <summary>
    /// Takes the opening index and a bracket kind and returns StringFunctions.GetBracketContents;
    /// the overload below takes both indexes and calls StringExtensions.SubstringInBetween instead,
    /// so the two overloads are separate code paths.
    /// </summary>
    internal static string StringBetween(string text, int openingIndex, BracketType bracket) { return StringFunctions.GetBracketContents(text, openingIndex, bracket); }
    internal static string StringBetween(string text, int openIndex, int closeIndex) { return StringExtensions.SubstringInBetween(text, openIndex, closeIndex); }
    /// <summary>
    /// StringBetweenFinish finds a closing bracket from an opening index; StringBetweenStart
    /// further down is its counterpart and goes from a closing index through FindOpeningBracket.
    /// </summary>
    internal static int StringBetweenFinish(string text, int openingIndex, BracketType bracket) { return StringFunctions.FindClosingBracket(text, openingIndex, bracket); }
    /// <summary>
    /// text is passed by ref straight through, so the string that ReplaceAt assigns to it becomes
    /// the caller's variable.
    /// </summary>
    internal static void StringBuilderReplace(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
    internal static int IndexOfChar(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int IndexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    /// <summary>
    /// StringSplit calls StringFunctions.SplitOutsideGroups, not string.Split, so the pieces follow
    /// that method's rules for the separator.
    /// </summary>
    internal static string[] StringSplit(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    /// <summary>
    /// The char and string overloads of StringStartsWith call the matching
    /// LorriVik.ExtensionMethods.StartsWith overloads; StartsWith(string, string) further down
    /// makes the same call as the string one.
    /// </summary>
    internal static bool StringStartsWith(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static bool StringStartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static int IndexOfSubstring(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int IndexOfSubstring(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    /// <summary>
    /// Unlike the two IndexOfSubstring overloads above, this five-argument form calls
    /// StringFunctions.IndexOfWord, so it takes the word-boundary and case flags.
    /// </summary>
    internal static int IndexOfSubstring(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static int LastIndexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring); }
    internal static int StringBetweenStart(string text, int closingIndex, BracketType bracket) { return StringFunctions.FindOpeningBracket(text, closingIndex, bracket); }
    /// <summary>
    /// Takes no BracketType; which bracket it looks for is left to
    /// StringFunctions.FindGenericClosing.
    /// </summary>
    internal static int FindGenericsEnd(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
    internal static bool IsInsideBrackets(string text, int index, BracketType bracket) { return StringFunctions.IsInsideBrackets(text, index, bracket); }
    internal static bool EndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    /// <summary>
    /// Calls FindEnclosingOpeningBracket, a different method from the FindOpeningBracket that
    /// StringBetweenStart uses, though both take the same three arguments.
    /// </summary>
    internal static int FindEnclosingStart(string text, int index, BracketType bracket) { return StringFunctions.FindEnclosingOpeningBracket(text, index, bracket); }
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool StringEndsWith(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    /// <summary>
    /// Forwards both strings in the same order to StringFunctions.EqualsIgnoreCase.
    /// </summary>
    internal static bool StringEqualsIgnoreCase(string first, string second) { return StringFunctions.EqualsIgnoreCase(first, second); }
    /// <summary>
    /// CharAt does not index into text itself; it returns whatever
    /// StringFunctions.NextNonWhitespaceChar gives for text and startIndex.
    /// </summary>
    internal static char CharAt(string text, int startIndex) { return StringFunctions.NextNonWhitespaceChar(text, startIndex); }
    /// <summary>
    /// Calls ReplaceUnqualifiedWord, not ReplaceWord; text is by ref so the result reaches the
    /// caller, and the five other arguments pass on unchanged.
    /// </summary>
    internal static void ReplaceWholeWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
}
