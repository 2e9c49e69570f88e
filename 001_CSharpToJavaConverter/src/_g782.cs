/// <summary>
/// The identifier helpers under a _g build name (StringUtility order); each member calls StringUtility.
/// </summary>
internal static class _g782
{
    /// <summary>
    /// No argument is checked or changed on the way through, so null or empty input gets exactly
    /// the behaviour of the StringUtility method that is called.
    /// </summary>
    internal static bool _g783(char ch) { return StringUtility.IsIdentifierStartCharacter(ch); }
    internal static bool _g784(char ch) { return StringUtility.IsIdentifierPartCharacter(ch); }
    internal static bool Copyright_LorriVik_g785(char ch) { return StringUtility.IsLetterOrCSharpPunctuation(ch); }
    internal static bool _g786(string text) { return StringUtility.IsIdentifier(text); }
    internal static string _g787(string identifier) { return StringUtility.GetLeftIdentifier(identifier); }
    internal static string _g788(string identifier) { return StringUtility.GetLeftNamespaceIdentifier(identifier); }
    /// <summary>
    /// The index reaches StringUtility unchanged, with no range check here.
    /// </summary>
    internal static bool _g789(string identifier, int index) { return StringUtility.IsLeftIdentifierPreceded(identifier, index); }
    internal static string Copyright_LorriVik_g790(string identifier) { return StringUtility.GetRightIdentifier(identifier); }
    internal static string _g791(string identifier) { return StringUtility.GetRightNamespaceIdentifier(identifier); }
}
