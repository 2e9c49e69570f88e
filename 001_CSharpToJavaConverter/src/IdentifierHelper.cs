/// <summary>
/// The name some callers use for the identifier parsing members of TypeParsing (and StringUtility's
/// identifier test); each member calls the existing one.
/// </summary>
internal static class IdentifierHelper
{
    /// <summary>
    /// IsIdentifier and IsValidIdentifier are different tests: this one calls
    /// TypeParsing.IsQualifiedIdentifier, while IsValidIdentifier and isValidIdentifier call
    /// StringUtility.IsIdentifier.
    /// </summary>
    internal static bool IsIdentifier(string text) { return CSharpToVBConverter.TypeParsing.IsQualifiedIdentifier(text); }
    internal static bool IsValidIdentifier(string text) { return StringUtility.IsIdentifier(text); }
    internal static bool isValidIdentifier(string text) { return StringUtility.IsIdentifier(text); }
    /// <summary>
    /// GetLastIdentifier, GetFullName and GetDeclaredName all read backward with
    /// TypeParsing.ParseBackwardForQualifiedIdentifier, so the three give the same result for the
    /// same text.
    /// </summary>
    internal static string GetLastIdentifier(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForQualifiedIdentifier(text); }
    internal static string GetFullName(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForQualifiedIdentifier(text); }
    internal static string GetDeclaredName(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForQualifiedIdentifier(text); }
    /// <summary>
    /// GetLastWord and getLastWord use the dotted variant,
    /// ParseBackwardForDottedQualifiedIdentifier, not the method the three members above call.
    /// </summary>
    internal static string GetLastWord(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForDottedQualifiedIdentifier(text); }
    internal static string getLastWord(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForDottedQualifiedIdentifier(text); }
    /// <summary>
    /// HasQualifier and LocationUsageValid both pass the text and index to
    /// TypeParsing.IsDotBeforeCurrentIndex, so for the same arguments they always agree.
    /// </summary>
    internal static bool HasQualifier(string text, int index) { return CSharpToVBConverter.TypeParsing.IsDotBeforeCurrentIndex(text, index); }
    internal static bool LocationUsageValid(string text, int index) { return CSharpToVBConverter.TypeParsing.IsDotBeforeCurrentIndex(text, index); }
    /// <summary>
    /// GetLeadingIdentifier and GetLeadingName call TypeParsing.ParseForIdentifier; the four
    /// members after them call ParseForQualifiedIdentifier instead.
    /// </summary>
    internal static string GetLeadingIdentifier(string text) { return CSharpToVBConverter.TypeParsing.ParseForIdentifier(text); }
    internal static string GetLeadingName(string text) { return CSharpToVBConverter.TypeParsing.ParseForIdentifier(text); }
    internal static string GetLeadingQualifiedName(string text) { return CSharpToVBConverter.TypeParsing.ParseForQualifiedIdentifier(text); }
    internal static string GetLeadingTypeName(string text) { return CSharpToVBConverter.TypeParsing.ParseForQualifiedIdentifier(text); }
    internal static string GetAttributeConstantName(string text) { return CSharpToVBConverter.TypeParsing.ParseForQualifiedIdentifier(text); }
    /// <summary>
    /// getFirstWord reads with TypeParsing, unlike Identifiers.GetFirstWord, which calls
    /// StringFunctions.GetLeadingQualifiedIdentifier.
    /// </summary>
    internal static string getFirstWord(string text) { return CSharpToVBConverter.TypeParsing.ParseForQualifiedIdentifier(text); }
}
