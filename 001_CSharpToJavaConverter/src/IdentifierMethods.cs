/// <summary>
/// The name some callers use for members of StringFunctions and StringUtility; each member calls the existing one.
/// </summary>
internal static class IdentifierMethods
{
    internal static bool IsIdentifier(string text) { return StringUtility.IsIdentifier(text); }
    internal static string GetLeadingIdentifier(string text) { return StringFunctions.GetLeadingIdentifier(text); }
    internal static string GetTrailingIdentifier(string text) { return StringFunctions.GetTrailingIdentifier(text); }
}
