using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The window, its messages and the licence's files check under the names the project and folder
/// conversion uses (PerFileLogging is the edition, ConversionErrorLimit the files line limit).
/// </summary>
internal static class Form1
{
	internal static Form Instance => Program.MainForm;
	internal static void ShowMessage(string message) => LicenseState.ShowMessage(message);
	internal static Edition PerFileLogging => LicenseState.Edition;
	internal static int ConversionErrorLimit => LicenseState.DemoFolderLineLimit;
	internal static bool ConvertingConsoleWrite(List<string> files, LicenseState.ConversionScope scope) => LicenseState.CheckFilesLineLimit(files, scope);
}
