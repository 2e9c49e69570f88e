/// <summary>
/// The name some callers use for the options of ConversionSettings (ConversionSettings.cs; its
/// member numbers follow their declaration order); each member reads the existing one.
/// </summary>
internal static class _g544
{
    internal static bool _g547 { get { return ConversionSettings.AdjustFrameworkPropertyCalls; } }
    internal static bool _g548 { get { return ConversionSettings.ConvertDateTimeToLocalDateTime; } }
    internal static bool _g549 { get { return ConversionSettings.BypassAttributeConversion; } }
    internal static bool _g551 { get { return ConversionSettings.LegacyForEachConversion; } }
}
