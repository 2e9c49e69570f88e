/// <summary>
/// The identifier parsing helpers under a _g build name (TypeParsing order); each member calls TypeParsing.
/// </summary>
internal static class _g887
{
    /// <summary>
    /// No argument is checked or altered on the way through, so null text or an index outside the
    /// text is left to TypeParsing.
    /// </summary>
    internal static bool _g888(char ch) { return CSharpToVBConverter.TypeParsing.IsIdentifierFirstChar(ch); }
    internal static bool Copyright_LorriVik_g890(char ch) { return CSharpToVBConverter.TypeParsing.IsLetterOrUnicodeCharacter(ch); }
    /// <summary>
    /// _g891, _g892 and _g893 call the same three TypeParsing methods as _g871 to _g873 in _g867,
    /// so both classes give equal results for the same text.
    /// </summary>
    internal static bool _g891(string text) { return CSharpToVBConverter.TypeParsing.IsQualifiedIdentifier(text); }
    internal static string _g892(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForQualifiedIdentifier(text); }
    internal static string _g893(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForDottedQualifiedIdentifier(text); }
    /// <summary>
    /// The index is passed to TypeParsing as given.
    /// </summary>
    internal static bool _g894(string text, int index) { return CSharpToVBConverter.TypeParsing.IsDotBeforeCurrentIndex(text, index); }
    internal static string _g896(string text) { return CSharpToVBConverter.TypeParsing.ParseForIdentifier(text); }
    internal static string _g897(string text) { return CSharpToVBConverter.TypeParsing.ParseForQualifiedIdentifier(text); }
}
