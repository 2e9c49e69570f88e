/// <summary>
/// The conversion options under the name the type scans (_g272.cs) use: Copyright_LorriVik_g1945
/// the expanding of automatic properties (Options.ExpandAutoProperties in the readable scan).
/// Each member reads the existing one.
/// </summary>
internal static class _g1944
{
	internal static bool Copyright_LorriVik_g1945 => ConversionSettings.ConvertAutoProperties;
}
