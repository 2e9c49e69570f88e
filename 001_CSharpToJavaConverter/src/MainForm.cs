/// <summary>
/// Another name of the main window that Main creates (Program.MainForm).
/// </summary>
internal static class MainForm
{
	internal static frmMain Instance => Program.MainForm;
}
