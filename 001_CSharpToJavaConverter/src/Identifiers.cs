/// <summary>
/// The name some callers use for members of StringFunctions and StringUtility; each member calls the existing one.
/// </summary>
internal static class Identifiers
{
    /// <summary>
    /// GetFirstWord, FirstQualifiedName, GetLeadingName and LeadingTypeName all call
    /// StringFunctions.GetLeadingQualifiedIdentifier; FirstIdentifier, GetLeadingIdentifier and
    /// LeadingIdentifier call StringFunctions.GetLeadingIdentifier instead.
    /// </summary>
    internal static string GetFirstWord(string text) { return StringFunctions.GetLeadingQualifiedIdentifier(text); }
    /// <summary>
    /// LastIdentifier and GetTrailingIdentifier both call StringFunctions.GetTrailingIdentifier;
    /// LastQualifiedName and GetLastQualifiedWord both call GetTrailingQualifiedIdentifier.
    /// </summary>
    internal static string LastIdentifier(string text) { return StringFunctions.GetTrailingIdentifier(text); }
    internal static string LastQualifiedName(string text) { return StringFunctions.GetTrailingQualifiedIdentifier(text); }
    /// <summary>
    /// GetLastWord calls StringFunctions.GetLastWord, a separate method from the
    /// trailing-identifier ones.
    /// </summary>
    internal static string GetLastWord(string text) { return StringFunctions.GetLastWord(text); }
    /// <summary>
    /// IsIdentifierChar checks a single character with StringUtility.IsIdentifierPartCharacter,
    /// unlike the whole-string tests below.
    /// </summary>
    internal static bool IsIdentifierChar(char ch) { return StringUtility.IsIdentifierPartCharacter(ch); }
    internal static string FirstIdentifier(string text) { return StringFunctions.GetLeadingIdentifier(text); }
    internal static string FirstQualifiedName(string text) { return StringFunctions.GetLeadingQualifiedIdentifier(text); }
    internal static string GetLeadingIdentifier(string text) { return StringFunctions.GetLeadingIdentifier(text); }
    internal static string GetLeadingName(string text) { return StringFunctions.GetLeadingQualifiedIdentifier(text); }
    internal static string GetTrailingIdentifier(string text) { return StringFunctions.GetTrailingIdentifier(text); }
    /// <summary>
    /// IsIdentifier, IsSimpleIdentifier, IsSimpleWord and IsValidIdentifier all call
    /// StringUtility.IsIdentifier, so the four always agree whatever their names suggest.
    /// </summary>
    internal static bool IsIdentifier(string text) { return StringUtility.IsIdentifier(text); }
    internal static bool IsSimpleIdentifier(string text) { return StringUtility.IsIdentifier(text); }
    internal static bool IsSimpleWord(string text) { return StringUtility.IsIdentifier(text); }
    internal static string GetLastQualifiedWord(string text) { return StringFunctions.GetTrailingQualifiedIdentifier(text); }
    /// <summary>
    /// IsLetter returns StringUtility.IsLetterOrCSharpPunctuation's answer, so its result is that
    /// method's, not char.IsLetter's.
    /// </summary>
    internal static bool IsLetter(char ch) { return StringUtility.IsLetterOrCSharpPunctuation(ch); }
    internal static bool IsValidIdentifier(string text) { return StringUtility.IsIdentifier(text); }
    internal static string LeadingIdentifier(string text) { return StringFunctions.GetLeadingIdentifier(text); }
    // The type after "new" may be qualified, so it is read whole, as TangibleGlobal.GetLeadingTypeName reads it.
    internal static string LeadingTypeName(string text) { return StringFunctions.GetLeadingQualifiedIdentifier(text); }
}
