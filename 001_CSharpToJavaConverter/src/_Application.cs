using System.Windows.Forms;

/// <summary>
/// Another name of the window and the console mode.
/// </summary>
internal static class _Application
{
	internal static Form mainForm => Program.MainForm;
	internal static bool silentMode => LicenseState.IsCommandLine;
}
