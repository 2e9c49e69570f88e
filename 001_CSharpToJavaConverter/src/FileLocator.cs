/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class FileLocator
{
    internal static string[] SplitLines(string text) { return StringFunctions.SplitLines(text); }
    internal static string GetTargetPath(string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { return StringFunctions.GetReplacedWord(text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
}
