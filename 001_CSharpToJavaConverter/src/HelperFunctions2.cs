/// <summary>
/// The name some callers use for members of LorriVik.ExtensionMethods; each member calls the existing one.
/// </summary>
internal static class HelperFunctions2
{
    /// <summary>
    /// Each IndexOf overload passes its arguments unchanged to the LorriVik.ExtensionMethods
    /// overload of the same shape, so a char or string search, with or without a start offset,
    /// returns that method's index.
    /// </summary>
    internal static int IndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int IndexOf(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int IndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    internal static int IndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    /// <summary>
    /// The StringStartsWith and StringEndsWith pairs call ExtensionMethods.StartsWith and EndsWith;
    /// the String prefix exists only in these names.
    /// </summary>
    internal static bool StringStartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool StringStartsWith(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    /// <summary>
    /// The LastIndexOf overloads forward the same way, and the one here that searches for a string
    /// always takes an offset.
    /// </summary>
    internal static int LastIndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
    internal static int LastIndexOf(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
    internal static int LastIndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static bool StringEndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static bool StringEndsWith(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    /// <summary>
    /// RemoveWhitespace returns what ExtensionMethods.StripSpaces returns, so which characters are
    /// removed is decided there, not by this name.
    /// </summary>
    internal static string RemoveWhitespace(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
}
