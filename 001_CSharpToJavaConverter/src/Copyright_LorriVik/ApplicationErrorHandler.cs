/*
 * Handles a Windows Forms thread exception: it saves the current settings when no conversion is
 * running, then shows the exception message in an error box.
 */
namespace Copyright_LorriVik
{
	using System;
	using System.Diagnostics;
	using System.Threading;
	using System.Windows.Forms;
	class ApplicationErrorHandler
	{
		[DebuggerHidden]
		internal void UnhandledExceptionHandler(object sender, ThreadExceptionEventArgs e)
		{
			if (!ConvertCSharpToJava.stillConverting) SettingsStorage.SaveCurrentSettings();
			Exception exception = e.Exception;
			string message = "Exception:" + "\n" + "\t" + exception.Message;
			// The box is owned by the main form when that form exists. Otherwise it is shown
			// without an owner.
			if (ConvertCSharpToJava.me != null) MessageBox.Show(ConvertCSharpToJava.me, message, Application.ProductName + " Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else MessageBox.Show(message, Application.ProductName + " Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
} // end of namespace
