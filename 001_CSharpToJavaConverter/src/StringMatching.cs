/// <summary>
/// The name some callers use for members of LorriVik.ExtensionMethods; each member calls the existing one.
/// </summary>
internal static class StringMatching
{
    internal static bool EndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool EndsWithChar(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static int IndexOfChar(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
}
