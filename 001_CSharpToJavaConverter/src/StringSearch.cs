/// <summary>
/// The name some callers use for members of LorriVik.ExtensionMethods; each member calls the existing one.
/// </summary>
internal static class StringSearch
{
    /// <summary>
    /// StartsWithOrdinal, stringBeginsWith, StartsWith and StartsWithText all make this same call,
    /// so whatever comparison LorriVik.ExtensionMethods.StartsWith uses applies to all four,
    /// whatever their names say.
    /// </summary>
    internal static bool StartsWithOrdinal(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    /// <summary>
    /// IndexOfChar, IndexOf(string, char) and FindChar all forward to
    /// LorriVik.ExtensionMethods.IndexOf(string, char).
    /// </summary>
    internal static int IndexOfChar(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    /// <summary>
    /// IndexOfChar, IndexOf(string, char, int) and indexOfFirstOccurrence share this call with the
    /// offset passed on unchanged.
    /// </summary>
    internal static int IndexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    /// <summary>
    /// EndsWithOrdinal, EndsWithText, EndsWith(string, string) and stringEndsWith all make this
    /// same call.
    /// </summary>
    internal static bool EndsWithOrdinal(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static int IndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    /// <summary>
    /// IndexOf, IndexOfOrdinal, indexOf and IndexOfText with a string and no offset all make this
    /// call.
    /// </summary>
    internal static int IndexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int IndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    /// <summary>
    /// Five members share this call with an offset: IndexOf, IndexOfOrdinal, IndexOfString, indexOf
    /// and IndexOfTextFrom.
    /// </summary>
    internal static int IndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    /// <summary>
    /// C# names are case-sensitive, so stringBeginsWith, indexOf and the other lower-case members
    /// are separate from their upper-case look-alikes, though they call the same targets.
    /// </summary>
    internal static bool stringBeginsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    /// <summary>
    /// StartsWith(string, char) and StartsWithChar make the same call.
    /// </summary>
    internal static bool StartsWith(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static int IndexOfOrdinal(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int IndexOfOrdinal(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    /// <summary>
    /// LastIndexOfChar, LastIndexOf(string, char) and indexOfLastOccurrence share this call.
    /// </summary>
    internal static int LastIndexOfChar(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
    /// <summary>
    /// LastIndexOfChar and LastIndexOf with a char and an offset pass the offset straight to the
    /// target.
    /// </summary>
    internal static int LastIndexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
    internal static int indexOfFirstOccurrence(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    internal static int LastIndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
    /// <summary>
    /// LastIndexOf(string, string) and LastIndexOfOrdinal make the same call.
    /// </summary>
    internal static int LastIndexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring); }
    /// <summary>
    /// Four members share this call with an offset: LastIndexOf, LastIndexOfOrdinal,
    /// LastIndexOfString and lastIndexOfBefore.
    /// </summary>
    internal static int LastIndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static int LastIndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
    internal static bool StartsWithText(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    /// <summary>
    /// EndsWithChar and EndsWith(string, char) make the same call.
    /// </summary>
    internal static bool EndsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static int LastIndexOfOrdinal(string inputString, string substring) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring); }
    internal static int LastIndexOfOrdinal(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static bool StartsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static bool EndsWithText(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static int IndexOfString(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static bool EndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static bool EndsWith(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    /// <summary>
    /// Returns the string that LorriVik.ExtensionMethods.StripSpaces gives; inputString is not by
    /// ref, so the caller's variable is left as it was.
    /// </summary>
    internal static string RemoveWhitespace(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    internal static int LastIndexOfString(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static int indexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int indexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static int IndexOfText(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int IndexOfTextFrom(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static int lastIndexOfBefore(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static int FindChar(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int indexOfLastOccurrence(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
    internal static bool stringEndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
}
