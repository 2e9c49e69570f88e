/// <summary>
/// The name TargetSnippets uses for the date option of ConversionSettings.
/// </summary>
internal static class DateSettings
{
    internal static bool UseJavaTime { get { return ConversionSettings.UseJavaTime; } }
}
