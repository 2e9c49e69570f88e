using System.Windows.Forms;

/// <summary>
/// The obfuscated build's name of LicenseState: its members are numbered in LicenseState's
/// declaration order (_a18 Edition, _a24 IsCommandLine, _a25 ShowMessage, _a28 FrameworkDirectory,
/// _a29 DemoSnippetLineLimit, _a34 IsClr4, _a35 HasFramework35, _a37 MainForm, _a39
/// CheckSnippetLineLimit).
/// </summary>
internal static class _a17
{
	internal static Edition _a18 => LicenseState.Edition;
	internal static bool _a24 => LicenseState.IsCommandLine;
	internal static void _a25(string message) => LicenseState.ShowMessage(message);
	internal static string _a28 => LicenseState.FrameworkDirectory;
	internal static int _a29 => LicenseState.DemoSnippetLineLimit;
	internal static bool _a34 => LicenseState.IsClr4;
	internal static bool _a35 => LicenseState.HasFramework35;
	internal static Form _a37 => Program.MainForm;
	internal static bool _a39(int lineCount) => LicenseState.CheckSnippetLineLimit(lineCount);
}
