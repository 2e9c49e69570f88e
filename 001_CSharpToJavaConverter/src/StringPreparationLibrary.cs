/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class StringPreparationLibrary
{
    internal static bool IsAQuote(string text) { return StringFunctions.IsSimpleStringLiteral(text); }
}
