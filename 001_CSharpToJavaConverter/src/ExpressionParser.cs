/// <summary>
/// The name some callers use for members of StringFunctions and CSharpToVBConverter.TypeParsing; each member calls the existing one.
/// </summary>
internal static class ExpressionParser
{
    internal static bool IsQualifiedIdentifier(string CodeConstruct) { return CSharpToVBConverter.TypeParsing.IsQualifiedIdentifier(CodeConstruct); }
    internal static string GetNextAccess(string text) { return StringFunctions.GetLeadingQualifiedIdentifier(text); }
    internal static string GetPreviousAccess(string text) { return StringFunctions.GetTrailingQualifiedIdentifier(text); }
}
