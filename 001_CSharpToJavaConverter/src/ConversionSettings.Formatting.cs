/// <summary>
/// The conversion mode the formatting pass checks: Converting while App.IsConverting is set.
/// </summary>
internal static partial class ConversionSettings
{
    internal static ConversionMode CurrentMode => App.IsConverting ? ConversionMode.Converting : ConversionMode.None;
}
