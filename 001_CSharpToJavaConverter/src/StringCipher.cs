/// <summary>
/// The name some callers use for members of ConversionUtilities; each member calls the existing one.
/// </summary>
internal static class StringCipher
{
    internal static string Decode(string text) { return ConversionUtilities.UnscrambleText(text); }
}
