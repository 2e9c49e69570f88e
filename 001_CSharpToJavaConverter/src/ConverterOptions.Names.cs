/// <summary>
/// The options under the names the other files use, read from UserSettings.
/// </summary>
partial class ConverterOptions
{
    internal static bool SuppressWarningComments => UserSettings.SuppressNotesAndWarnings;
    internal static bool IndentWithTabs => UserSettings.LeadingWhiteSpaceTabs;
}
