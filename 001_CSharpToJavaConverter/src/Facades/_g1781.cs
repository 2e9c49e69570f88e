/// <summary>
/// A _g build's name of ConversionUtilities (_g1781.cs is that build's copy of it, by member
/// order): _g1811 IndentString.
/// </summary>
internal static class _g1781
{
	internal static string _g1811 { get => ConversionUtilities.IndentString; set => ConversionUtilities.IndentString = value; }
}
