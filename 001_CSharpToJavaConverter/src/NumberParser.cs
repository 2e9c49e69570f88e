/// <summary>
/// Another name of ConversionUtilities' number parsing, used by WindowSettings (0 when the text
/// is not a number).
/// </summary>
internal static class NumberParser
{
	internal static int ParseInt(string value) => ConversionUtilities.ToInt(value);
}
