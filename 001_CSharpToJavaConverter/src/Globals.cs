using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Program-wide state under the names the batch processor uses: the window, the console mode and
/// messages (LicenseState), the licence check on files, and the busy and cancel flags. Only the
/// busy flag had no holder, so it is kept here.
/// </summary>
internal static class Globals
{
	internal static bool IsBusy;

	internal static Form MainWindow => Program.MainForm;
	internal static bool IsConsoleMode => LicenseState.IsCommandLine;
	internal static bool Cancelled { get => App.CancelRequested; set => App.CancelRequested = value; }
	internal static void ShowMessage(string message) => LicenseState.ShowMessage(message);
	internal static bool CanConvert(List<string> files, LicenseState.ConversionScope scope) => LicenseState.CheckFilesLineLimit(files, scope);
	internal static CodeLanguage sourceLanguage => TargetLanguage.SourceCodeType;
	internal static CodeLanguage targetLanguage => TargetLanguage.TargetCodeType;
	// SystemReferencer's names: the extension of the files to convert and the one they get.
	internal static string targetExtension => TargetLanguage.SourceFileExtension;
	internal static string targetExtension1 => TargetLanguage.TargetFileExtension;
}
