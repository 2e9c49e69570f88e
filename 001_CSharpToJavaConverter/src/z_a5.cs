using System.Windows.Forms;

/// <summary>
/// The z_a build's name of LicenseState: its members are numbered in LicenseState's declaration
/// order, twelve below the _a build's numbers (_a17): z_a6 Edition, z_a12 IsCommandLine, z_a17
/// DemoSnippetLineLimit, z_a25 MainForm, z_a26 IsCSharpCPlusPair, z_a27 CheckSnippetLineLimit.
/// </summary>
internal static class z_a5
{
	internal static Edition z_a6 => LicenseState.Edition;
	internal static bool z_a12 => LicenseState.IsCommandLine;
	internal static int z_a17 => LicenseState.DemoSnippetLineLimit;
	internal static Form z_a25 => Program.MainForm;
	internal static bool z_a26 => LicenseState.IsCSharpCPlusPair;
	internal static bool z_a27(int lineCount) => LicenseState.CheckSnippetLineLimit(lineCount);
}
