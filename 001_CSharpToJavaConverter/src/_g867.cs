/// <summary>
/// The identifier parsing helpers under a _g build name (TypeParsing order, as _g887 and _g775);
/// each member calls TypeParsing.
/// </summary>
internal static class _g867
{
    internal static bool _g871(string text) { return CSharpToVBConverter.TypeParsing.IsQualifiedIdentifier(text); }
    internal static string _g872(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForQualifiedIdentifier(text); }
    internal static string _g873(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForDottedQualifiedIdentifier(text); }
}
