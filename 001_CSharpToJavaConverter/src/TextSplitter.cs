/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class TextSplitter
{
    internal static string[] SplitLines(string text) { return StringFunctions.SplitLines(text); }
}
