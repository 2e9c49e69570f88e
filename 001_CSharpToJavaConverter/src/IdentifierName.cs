/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class IdentifierName
{
    internal static string GetLastIdentifier(string text) { return StringFunctions.GetTrailingIdentifier(text); }
}
