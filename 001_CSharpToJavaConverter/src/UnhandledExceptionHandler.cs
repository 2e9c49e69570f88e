/*
 * Shows an unhandled thread exception's message in an error box with the application's product
 * name. The box is owned by the main window when one exists, and the wait cursor is reset first
 * when not in console mode.
 */
using System;
using System.Windows.Forms;

		class UnhandledExceptionHandler
		{
			[System.Diagnostics.DebuggerHidden()] internal void OnThreadException(Object sender, System.Threading.ThreadExceptionEventArgs t)
			{
				if (!Globals.IsConsoleMode)
				{
					WaitCursor.Reset();
				}

				Exception e = t.Exception;
				string message = "Exception:" + '\n' + "	" + e.Message;

				if (Globals.MainWindow != null)
				{
					MessageBox.Show(Globals.MainWindow, message, Application.ProductName + " Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.Show(message, Application.ProductName + " Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
