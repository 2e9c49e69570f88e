/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class KeywordHelper
{
    internal static string LastWord(string text) { return StringFunctions.GetLastWord(text); }
}
