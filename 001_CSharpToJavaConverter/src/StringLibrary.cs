/// <summary>
/// The name some callers use for members of ConversionUtilities; each member calls the existing one.
/// </summary>
internal static class StringLibrary
{
    internal static int ToInt(object value) { return ConversionUtilities.ToInt(value); }
}
