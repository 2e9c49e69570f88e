using System.Windows.Forms;

/// <summary>
/// Another name of the program-wide state: the window and the busy flag.
/// </summary>
internal static class AppState
{
	internal static Form MainWindow => Program.MainForm;
	internal static bool IsBusy => Globals.IsBusy;
	// While set, ConversionNotes writes no marker for a line that could not be converted.
	internal static bool IgnoreErrors;
}
