/// <summary>
/// The ordinal string helpers under a _g build name; each member calls LorriVik.ExtensionMethods.
/// </summary>
internal static class _g1353
{
    /// <summary>
    /// Each member here forwards to the ExtensionMethods class with its arguments unchanged and
    /// returns that result. None holds state of its own.
    /// </summary>
    internal static string _g1354(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    /// <summary>
    /// This member and the next both forward to the char form of StartsWith, so they give the same
    /// answer for every input.
    /// </summary>
    internal static bool Copyright_LorriVik_g1355(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static bool ElvaLin_g1355(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static bool _g1356(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    /// <summary>
    /// Because text is a string, overload resolution picks the string form of StartsWith here,
    /// unlike the char form above.
    /// </summary>
    internal static bool _g1357(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool _g1358(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static int _g1359(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    /// <summary>
    /// Adds an offset argument to the call above and passes it through unchanged. Without an
    /// offset, the two-argument form above is used instead.
    /// </summary>
    internal static int _g1359(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static int Copyright_LorriVik_g1360(string inputString, string substring) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring); }
    /// <summary>
    /// This pairs a plain form with an offset form, like IndexOf above but calling LastIndexOf. The
    /// char versions below follow the same pattern.
    /// </summary>
    internal static int Copyright_LorriVik_g1360(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static int _g1361(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int _g1361(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    internal static int _g1362(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
    internal static int _g1362(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
}
