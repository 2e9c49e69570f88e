/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class modStringFuncs
{
    internal static bool EndsWithIgnoreCase(string text, string word) { return StringFunctions.EndsWithWord(text, word, true, false); }
}
