/// <summary>
/// The name some callers use for members of StringFunctions and StringUtility; each member calls the existing one.
/// </summary>
internal static class TextConverter
{
    internal static string GetLastWord(string text) { return StringFunctions.GetLastWord(text); }
    internal static bool IsIdentifierStart(char ch) { return StringUtility.IsIdentifierStartCharacter(ch); }
    internal static string GetFirstWord(string text) { return StringFunctions.GetFirstWord(text); }
    internal static bool IsIdentifierChar(char ch) { return StringUtility.IsIdentifierPartCharacter(ch); }
    internal static string GetLastWordOrChar(string text) { return CSharpToVBConverter.TypeParsing.ParseBackwardForQualifiedIdentifier(text); }
}
