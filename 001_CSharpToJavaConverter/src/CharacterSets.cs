/// <summary>
/// The name some callers use for members of ConversionUtilities; each member calls the existing one.
/// </summary>
internal static class CharacterSets
{
    internal static string HexDigits { get { return ConversionUtilities.HexDigits; } }
}
