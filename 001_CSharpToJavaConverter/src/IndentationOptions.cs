/// <summary>
/// The name the indentation options use for ConverterSettings' tab size and leading-tabs options;
/// each member calls the existing one.
/// </summary>
internal static class IndentationOptions
{
    internal static int IndentLength { get { return ConverterSettings.TabSize; } set { ConverterSettings.TabSize = value; } }
    internal static bool UseTabs { get { return ConverterSettings.LeadingWhiteSpaceTabs; } set { ConverterSettings.LeadingWhiteSpaceTabs = value; } }
}
