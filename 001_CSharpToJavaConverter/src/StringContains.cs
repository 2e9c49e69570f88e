/// <summary>
/// The name some callers use for members of StringFunctions and LorriVik.ExtensionMethods; each member calls the existing one.
/// </summary>
internal static class StringContains
{
    internal static int IsContainedIn(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static int IndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
}
