/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class WordParser
{
    internal static string FirstWord(string text) { return StringFunctions.GetFirstWord(text); }
}
