using System;
using System.Windows.Forms;

/// <summary>
/// The program's start: with no arguments it opens the main window; with arguments it converts
/// from the command line (a project alone opens the window with it). The window is kept here for
/// the callers that ask for Program.MainForm.
/// </summary>
internal static partial class Program
{
	internal static frmMain MainForm;
	internal static bool RunningFromCommandLine;

	[STAThread]
	private static void Main(string[] args)
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);

		MainForm = new frmMain();
		StartUp(args); // the licence and the command line (Program.StartUp.cs)
		if (RunningFromCommandLine)
			return;

		Application.ThreadException += new UnhandledExceptionHandler().OnThreadException;
		Application.Run(MainForm);
	}

	/// <summary>
	/// Reports why the files can't be converted: on the console from the command line, else in a
	/// message box over the main window.
	/// </summary>
	internal static void ClearResults(string message)
	{
		if (RunningFromCommandLine)
			Console.WriteLine(message);
		else
			MessageBox.Show(MainForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
	}
}
