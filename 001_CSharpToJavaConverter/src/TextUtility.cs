/// <summary>
/// The name some callers use for members of StringFunctions and LorriVik.ExtensionMethods; each member calls the existing one.
/// </summary>
internal static class TextUtility
{
    /// <summary>
    /// IndexOfChar and StartsWithOrdinal forward unchanged to the LorriVik.ExtensionMethods IndexOf
    /// overload for a char and the StartsWith overload for a string.
    /// </summary>
    internal static int IndexOfChar(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static bool StartsWithOrdinal(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    /// <summary>
    /// ReplaceWord goes to StringFunctions.ReplaceUnqualifiedWord, while FindWord goes to
    /// StringFunctions.IndexOfWord, so search and replace here run through different
    /// StringFunctions methods.
    /// </summary>
    internal static void ReplaceWord(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringFunctions.ReplaceUnqualifiedWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    /// <summary>
    /// Returns LorriVik.ExtensionMethods.LastIndexOf of substring from offset.
    /// </summary>
    internal static int GetQualifiedStartPosition(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static int FindWord(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
}
