/// <summary>
/// The name some callers use for members of StringFunctions, LorriVik.ExtensionMethods and Utilities; each member calls the existing one.
/// </summary>
internal static class StringUtil
{
    /// <summary>
    /// Reads StringFunctions.NewLine on each get, as StringConstants.NewLine does, so both always
    /// give the same value.
    /// </summary>
    internal static string NewLine { get { return StringFunctions.NewLine; } }
    internal static bool StartsWithOrdinal(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static int IndexOfChar(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int IndexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    /// <summary>
    /// Unlike the other IndexOfChar overloads, this four-argument form calls
    /// Utilities.IndexOfOutside and passes ignoreBoundary on.
    /// </summary>
    internal static int IndexOfChar(string text, char find, int start, bool ignoreBoundary) { return Utilities.IndexOfOutside(text, find, start, ignoreBoundary); }
    internal static int IndexOfString(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static bool EndsWithOrdinal(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static int IndexOfOrdinal(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int IndexOfOrdinal(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static bool StartsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    /// <summary>
    /// The sixth argument, option, is not passed on; the result depends only on the first five,
    /// which go unchanged to StringFunctions.IndexOfWord.
    /// </summary>
    internal static int IndexOfWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive, bool option) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static bool EndsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    /// <summary>
    /// GetIndent returns StringFunctions.GetLeadingWhitespace of text.
    /// </summary>
    internal static string GetIndent(string text) { return StringFunctions.GetLeadingWhitespace(text); }
    /// <summary>
    /// IsStringInmList returns StringFunctions.EndsWithWord with the same four arguments.
    /// </summary>
    internal static bool IsStringInmList(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.EndsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static int LastIndexOfOrdinal(string inputString, string substring) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring); }
    internal static int LastIndexOfOrdinal(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static string RemoveWhitespace(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    /// <summary>
    /// StartsWithWord forwards its four arguments in the same order to
    /// StringFunctions.StartsWithWord.
    /// </summary>
    internal static bool StartsWithWord(string text, string word, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.StartsWithWord(text, word, ignoreWordBoundary, caseSensitive); }
    internal static int LastIndexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
    /// <summary>
    /// TheyAreEqual returns StringFunctions.EqualsIgnoreCase for the two strings in the same order.
    /// </summary>
    internal static bool TheyAreEqual(string first, string second) { return StringFunctions.EqualsIgnoreCase(first, second); }
    internal static string GetLastWord(string text) { return StringFunctions.GetLastWord(text); }
    /// <summary>
    /// Forwards to PreviousNonWhitespaceChar with the text and start index unchanged.
    /// </summary>
    internal static char PreviousChar(string text, int startIndex) { return StringFunctions.PreviousNonWhitespaceChar(text, startIndex); }
    internal static string[] SplitLines(string text) { return StringFunctions.SplitLines(text); }
    /// <summary>
    /// SplitString and SplitWords both call SplitOutsideGroups with the same arguments, so they
    /// always return the same pieces for the same input.
    /// </summary>
    internal static string[] SplitString(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
    internal static string[] SplitWords(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
}
