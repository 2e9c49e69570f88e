/// <summary>
/// The name some callers use for members of StringUtility; each member calls the existing one.
/// </summary>
internal static class CharacterHelper
{
    internal static bool IsIdentifier(string text) { return StringUtility.IsIdentifier(text); }
    internal static bool IsLetterChar(char ch) { return StringUtility.IsLetterOrCSharpPunctuation(ch); }
    internal static bool IsInsideWord(string text, int index) { return index > 0 && (IsLetterChar(text[index - 1]) || char.IsDigit(text[index - 1]) || text[index - 1] == '_'); }
}
