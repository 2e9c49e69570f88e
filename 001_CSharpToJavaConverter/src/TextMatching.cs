/// <summary>
/// The name some callers use for members of LorriVik.ExtensionMethods; each member calls the existing one.
/// </summary>
internal static class TextMatching
{
    internal static int IndexOfText(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static bool StartsWithText(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool EndsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static bool StartsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
}
