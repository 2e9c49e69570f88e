using System.Windows.Forms;

/// <summary>
/// The window, console mode, messages and help under the names the _g build and the option forms
/// use; each member calls the holder (Program.MainForm, LicenseState, ConversionUtilities).
/// </summary>
internal static class AppUI
{
	internal static frmMain MainForm => Program.MainForm;
	internal static bool IsCommandLine { get => LicenseState.IsCommandLine; set => LicenseState.IsCommandLine = value; }
	internal static bool _g1598 { get => LicenseState.IsCommandLine; set => LicenseState.IsCommandLine = value; }
	internal static bool _g1494 { get => LicenseState.IsCommandLine; set => LicenseState.IsCommandLine = value; }
	internal static void DoEvents() => Application.DoEvents();
	internal static void _g1599() => Application.Exit();
	internal static void DisplayToMessageBoxOrConsole(string message) => LicenseState.ShowMessage(message);
	internal static void DisplayMessageBox(Form owner, string message) => MessageBox.Show(owner, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
	internal static void ShowHelp(string topic) => ConversionUtilities.ShowHelpTopic(topic);
	internal static void LaunchHelp(string topic) => ConversionUtilities.ShowHelpTopic(topic);
	internal static void OpenUrl(string topic) => ConversionUtilities.ShowHelpTopic(topic);

	/// <summary>
	/// A help link shows the hand cursor; the three names are the forms' names for it.
	/// </summary>
	internal static void SetHandCursor(LinkLabel link, Form form)
	{
		link.Cursor = Cursors.Hand;
	}
	internal static void SetupHelpLink(LinkLabel link, Form form) => AppUI.SetHandCursor(link, form);
	internal static void SetButtonImages(LinkLabel link, Form form) => AppUI.SetHandCursor(link, form);
}
