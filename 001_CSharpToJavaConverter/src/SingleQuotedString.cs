/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class SingleQuotedString
{
    internal static bool ContainsPosition(string text, int index) { return StringFunctions.IsInCharLiteral(text, index); }
}
