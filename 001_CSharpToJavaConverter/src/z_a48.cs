/// <summary>
/// The z_a build's name of ConverterSettings, for the flag that writes the pass trace files (the
/// _a build's _a61._a70 at the same place of the cleanup pass).
/// </summary>
internal static class z_a48
{
	internal static bool z_a52 => ConverterSettings.CustomizationEnabled;
}
