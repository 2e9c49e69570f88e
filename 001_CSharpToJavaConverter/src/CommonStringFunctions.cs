/// <summary>
/// The name some callers use for members of StringFunctions and StringUtility; each member calls the existing one.
/// </summary>
internal static class CommonStringFunctions
{
    internal static bool IsName(string text) { return StringUtility.IsIdentifier(text); }
    internal static string GetFirstWord(string text) { return StringFunctions.GetFirstWord(text); }
}
