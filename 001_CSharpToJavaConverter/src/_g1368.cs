/// <summary>
/// The ordinal string helpers under a _g build name; each member calls LorriVik.ExtensionMethods.
/// </summary>
internal static class _g1368
{
    /// <summary>
    /// Each member here forwards to the ExtensionMethods class with its arguments unchanged, making
    /// the same set of calls as the other ordinal helper class under different names.
    /// </summary>
    internal static string _g1369(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    /// <summary>
    /// This member and the next both call the char form of StartsWith, so they agree on every
    /// input.
    /// </summary>
    internal static bool Copyright_LorriVik_g1370(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static bool ElvaLin_g1370(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static bool _g1371(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    /// <summary>
    /// text is a string, so overload resolution picks the string form of StartsWith rather than the
    /// char form above.
    /// </summary>
    internal static bool _g1372(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool _g1373(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    /// <summary>
    /// Plain and offset overloads share this name. The offset is passed through unchanged.
    /// </summary>
    internal static int _g1374(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int _g1374(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    /// <summary>
    /// This member and the next two all call LastIndexOf with a string. The first two differ only
    /// by the offset argument, and the third repeats the first.
    /// </summary>
    internal static int Copyright_LorriVik_g1375(string inputString, string substring) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring); }
    internal static int Copyright_LorriVik_g1375(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    internal static int ElvaLin_g1375(string inputString, string substring) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring); }
    /// <summary>
    /// The char searches pair a plain form with an offset form, as the string searches above do.
    /// </summary>
    internal static int _g1376(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int _g1376(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    internal static int _g1377(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
    internal static int _g1377(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
}
