/// <summary>
/// The name some callers use for members of LorriVik.ExtensionMethods; each member calls the existing one.
/// </summary>
internal static class StringHelperMethods
{
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool EndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
}
