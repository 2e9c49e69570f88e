/// <summary>
/// The name some callers use for members of StringUtility; each member calls the existing one.
/// </summary>
internal static class CharHelper
{
    internal static bool IsLetter(char ch) { return StringUtility.IsLetterOrCSharpPunctuation(ch); }
}
