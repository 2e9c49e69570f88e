/// <summary>
/// The name some callers use for the options of ConversionSettings (ConversionSettings.cs; its
/// member numbers follow their declaration order); each member reads the existing one.
/// </summary>
internal static class _g602
{
    internal static bool Copyright_LorriVik_g605 { get { return ConversionSettings.AdjustFrameworkPropertyCalls; } }
    internal static bool _g606 { get { return ConversionSettings.ConvertDateTimeToLocalDateTime; } }
    internal static bool _g608 { get { return ConversionSettings.UseStringEqualsHelper; } }
}
