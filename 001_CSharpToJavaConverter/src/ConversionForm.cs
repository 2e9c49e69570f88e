/// <summary>
/// The name the custom string replacements use for the replace helpers of StringReplace; each
/// member calls the existing one.
/// </summary>
internal static partial class ConversionForm
{
    internal static void ReplaceWholeWords(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringReplace.StandardReplaceWord(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void ReplaceAllOccurances(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringReplace.StandardReplace(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
    internal static void CheckForControlCodes(ref string text, string oldWord, string newWord, bool replaceAll, bool ignoreWordBoundary, bool caseSensitive) { StringReplace.StandardReplace(ref text, oldWord, newWord, replaceAll, ignoreWordBoundary, caseSensitive); }
}
