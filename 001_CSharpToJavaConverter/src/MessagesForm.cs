using System.Collections.Generic;

/// <summary>
/// A messages form as BatchProcessor uses it, with the fields its callers read and set.
/// </summary>
internal class MessagesForm
{
	internal Windows.Forms.Form MainWindow;
	internal string SourceFolder;
	internal string Value2;
	internal List<AssemblyReference> References;
	internal ref bool ContinueConversion;
	internal string Value5;

	internal MessagesForm(Windows.Forms.Form mainWindow, string sourceFolder, string value2, List<AssemblyReference> references, ref bool continueConversion, string value5)
	{
		MainWindow = mainWindow;
		SourceFolder = sourceFolder;
		Value2 = value2;
		References = references;
		ContinueConversion = continueConversion;
		Value5 = value5;
	}
}
