/// <summary>
/// The ordinal string helpers under a _g build name; each member calls LorriVik.ExtensionMethods.
/// </summary>
internal static class _g1451
{
    internal static string _g1452(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    /// <summary>
    /// The char and string forms of StartsWith and EndsWith have separate names here: _g1453 and
    /// _g1454 take a char, while the _g1455 names and _g1456 take a string. _g1442 also has a
    /// _g1453, which tests a string expression, and only the class qualifier tells the two apart.
    /// </summary>
    internal static bool _g1453(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static bool _g1454(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static bool Copyright_LorriVik_g1455(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool ElvaLin_g1455(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool _g1455(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool _g1456(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static int _g1457(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    /// <summary>
    /// _g1457 and this two-argument _g1458 make the same IndexOf call. Only _g1458 also has an
    /// offset overload, as _g1459 does for LastIndexOf.
    /// </summary>
    internal static int _g1458(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int _g1458(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static int _g1459(string inputString, string substring) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring); }
    internal static int _g1459(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
}
