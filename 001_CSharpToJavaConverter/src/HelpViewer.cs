/// <summary>
/// The name some callers use for members of ConversionUtilities; each member calls the existing one.
/// </summary>
internal static class HelpViewer
{
    internal static void ShowHelpTopic(string topic) { ConversionUtilities.ShowHelpTopic(topic); }
}
