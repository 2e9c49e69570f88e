/// <summary>
/// The option of converting events under the name the member registry (Method_AST) reads it by;
/// it is the settings' ConvertEvents.
/// </summary>
internal static class EventOptions
{
    internal static bool IsEnabled => ConversionSettings.ConvertEvents;
}
