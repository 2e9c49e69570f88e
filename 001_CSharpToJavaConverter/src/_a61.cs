using System.Windows.Forms;

/// <summary>
/// The _a build's name of ConverterSettings: its members are numbered in ConverterSettings'
/// declaration order (_a62 OmitTag, _a65 SetOptionsSize, _a66 SaveOptionsSize, _a67 TabSize, _a68
/// LeadingWhiteSpaceTabs, _a69 SuppressNotesAndWarnings, _a70 CustomizationEnabled, _a71
/// CodeInCommentsTag).
/// </summary>
internal static class _a61
{
	internal static string _a62 => ConverterSettings.OmitTag;
	internal static void _a65(Form optionsForm) => ConverterSettings.SetOptionsSize(optionsForm);
	internal static void _a66(Form optionsForm) => ConverterSettings.SaveOptionsSize(optionsForm);
	internal static int _a67 => ConverterSettings.TabSize;
	internal static bool _a68 => ConverterSettings.LeadingWhiteSpaceTabs;
	internal static bool _a69 { get => ConverterSettings.SuppressNotesAndWarnings; set => ConverterSettings.SuppressNotesAndWarnings = value; }
	internal static bool _a70 => ConverterSettings.CustomizationEnabled;
	internal static string _a71 { get => ConverterSettings.CodeInCommentsTag; set => ConverterSettings.CodeInCommentsTag = value; }
}
