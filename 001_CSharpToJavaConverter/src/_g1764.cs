/// <summary>
/// A _g build's name for the indent of the code the converter writes (ConversionUtilities).
/// </summary>
internal static class _g1764
{
    internal static string _g1786 { get { return ConversionUtilities.IndentString; } }
}
