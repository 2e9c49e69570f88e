/// <summary>
/// The identifier parsing helpers under a _g build name (TypeParsing order); each member calls TypeParsing.
/// </summary>
internal static class _g709
{
    /// <summary>
    /// Each member forwards its arguments unchanged and returns the TypeParsing result, so null or
    /// empty text behaves exactly as in TypeParsing.
    /// </summary>
    internal static bool _g713(string text) { return CSharpToVBConverter.TypeParsing.IsQualifiedIdentifier(text); }
    internal static string _g714(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForQualifiedIdentifier(text); }
    internal static string Copyright_LorriVik_g715(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForDottedQualifiedIdentifier(text); }
    /// <summary>
    /// The index reaches IsDotBeforeCurrentIndex as given, so any range check on it is left to that
    /// method.
    /// </summary>
    internal static bool _g716(string text, int index) { return CSharpToVBConverter.TypeParsing.IsDotBeforeCurrentIndex(text, index); }
    internal static string _g717(string text) { return CSharpToVBConverter.TypeParsing.ParseForIdentifier(text); }
    internal static string _g718(string text) { return CSharpToVBConverter.TypeParsing.ParseForQualifiedIdentifier(text); }
}
