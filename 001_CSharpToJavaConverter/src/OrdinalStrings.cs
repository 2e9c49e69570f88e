/// <summary>
/// The name some callers use for members of LorriVik.ExtensionMethods; each member calls the existing one.
/// </summary>
internal static class OrdinalStrings
{
    /// <summary>
    /// Each member passes its arguments unchanged to the LorriVik.ExtensionMethods member of the
    /// same name. Unlike OrdinalString, the offset overload of IndexOf here searches for a string,
    /// not a char.
    /// </summary>
    internal static int IndexOf(string inputString, char c) { return LorriVik.ExtensionMethods.IndexOf(inputString, c); }
    internal static int IndexOf(string inputString, string substring, int offset) { return LorriVik.ExtensionMethods.IndexOf(inputString, substring, offset); }
    /// <summary>
    /// StartsWith and EndsWith each come in a char form and a string form, chosen by the argument
    /// type at the call site.
    /// </summary>
    internal static bool StartsWith(string inputString, char c) { return LorriVik.ExtensionMethods.StartsWith(inputString, c); }
    internal static bool StartsWith(string inputString, string text) { return LorriVik.ExtensionMethods.StartsWith(inputString, text); }
    internal static bool EndsWith(string inputString, char c) { return LorriVik.ExtensionMethods.EndsWith(inputString, c); }
    internal static bool EndsWith(string inputString, string text) { return LorriVik.ExtensionMethods.EndsWith(inputString, text); }
}
