/// <summary>
/// The identifier parsing helpers under a _g build name (TypeParsing order, as _g887 and _g709);
/// each member calls TypeParsing.
/// </summary>
internal static class Copyright_LorriVik_g775
{
    internal static bool _g778(char ch) { return CSharpToVBConverter.TypeParsing.IsLetterOrUnicodeCharacter(ch); }
    internal static bool _g779(string text) { return CSharpToVBConverter.TypeParsing.IsQualifiedIdentifier(text); }
    internal static string Copyright_LorriVik_g780(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForQualifiedIdentifier(text); }
    internal static string ElvaLin_g780(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForQualifiedIdentifier(text); }
    internal static string _g781(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForDottedQualifiedIdentifier(text); }
    internal static string _g783(string text) { return CSharpToVBConverter.TypeParsing.ParseForIdentifier(text); }
    internal static string _g784(string text) { return CSharpToVBConverter.TypeParsing.ParseForQualifiedIdentifier(text); }
}
