/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class TokenMatcher
{
    internal static bool StartsWithToken(string text, string word) { return StringFunctions.StartsWithWord(text, word); }
}
