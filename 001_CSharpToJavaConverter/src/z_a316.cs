/// <summary>
/// The conversion options under a z_a build name (ConverterSettings.OutputOptions.cs order, z_a319
/// DictionaryToHashtable … z_a324 RegionHandling); each member reads ConverterSettings.
/// </summary>
internal static class z_a316
{
    internal static bool z_a319 => ConverterSettings.DictionaryToHashtable;
    internal static bool z_a320 => ConverterSettings.BypassAttributeConversion;
    internal static bool z_a321 => ConverterSettings.UseStringEqualsHelper;
    internal static bool z_a322 => ConverterSettings.OmitFinalOnMethods;
    internal static bool z_a323 => ConverterSettings.LegacyForEachConversion;
    internal static string z_a324 => ConverterSettings.RegionHandling;
}
