/// <summary>
/// The name some callers use for members of LorriVik.ExtensionMethods; each member calls the existing one.
/// </summary>
internal static class OrdinalString
{
    /// <summary>
    /// Both IndexOf overloads pass their arguments unchanged to the matching IndexOf of
    /// LorriVik.ExtensionMethods. The overload without an offset leaves the start position to that
    /// method.
    /// </summary>
    internal static int IndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int IndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool EndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    /// <summary>
    /// LastIndexOf with and without an offset forwards to the string-search overloads of the same
    /// name, with the arguments unchanged.
    /// </summary>
    internal static int LastIndexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring); }
    internal static int LastIndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    /// <summary>
    /// Searches for a char rather than a string under its own name, and forwards to the char
    /// overload of LastIndexOf.
    /// </summary>
    internal static int LastIndexOfChar(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
}
