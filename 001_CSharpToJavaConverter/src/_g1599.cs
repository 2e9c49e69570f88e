/// <summary>
/// The ordinal string helpers under a _g build name; each member calls LorriVik.ExtensionMethods.
/// </summary>
internal static class _g1599
{
    internal static string Copyright_LorriVik_g1600(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    internal static string ElvaLin_g1600(string inputString) { return LorriVik.ExtensionMethods.StripSpaces(inputString); }
    internal static bool _g1601(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static bool _g1602(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static bool _g1603(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    /// <summary>
    /// In _g1583 the name _g1604 capitalizes a word, whereas here it tests a string ending.
    /// </summary>
    internal static bool _g1604(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
    internal static int Copyright_LorriVik_g1605(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int Copyright_LorriVik_g1605(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    internal static int ElvaLin_g1605(string inputString, string substring) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring); }
    internal static int ElvaLin_g1605(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    /// <summary>
    /// Only the offset form of string LastIndexOf has a name here, so every caller must give a
    /// start offset.
    /// </summary>
    internal static int _g1608(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, substring, offset); }
    /// <summary>
    /// Uses the same pairing as _g1605 does, but for a char.
    /// </summary>
    internal static int Copyright_LorriVik_g1610(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int Copyright_LorriVik_g1610(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    internal static int ElvaLin_g1610(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int ElvaLin_g1610(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, c, offset); }
    /// <summary>
    /// _g1613 is LastIndexOf for a char here but ReplaceWord in _g1583. Their parameter lists
    /// differ, so a call written for one does not compile against the other.
    /// </summary>
    internal static int _g1613(string inputString, char c) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c); }
    internal static int _g1613(string inputString, char c, int offset) { return LorriVik.ExtensionMethods.LastIndexOf(inputString, c, offset); }
}
