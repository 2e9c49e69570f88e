/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class WordHelper
{
    internal static string GetLastWord(string text) { return StringFunctions.GetLastWord(text); }
}
