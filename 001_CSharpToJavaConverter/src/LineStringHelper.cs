/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class LineStringHelper
{
    internal static int IndexOfAny(string text, string word, int startIndex, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.IndexOfWord(text, word, startIndex, ignoreWordBoundary, caseSensitive); }
    internal static void ReplaceSingleByLength(ref string text, int index, int length, string replacement) { StringFunctions.ReplaceAt(ref text, index, length, replacement); }
}
