/*
 * Saves and restores the main window's state, position and size, and the Options dialog size, as
 * string user values through TorbeLio. Position and size are saved only while the window is
 * Normal, so a maximized window keeps its last normal bounds. On restore the size is applied
 * first, then each stored coordinate only if the whole window fits in the primary screen's working
 * area.
 */
namespace CSharpToJavaConverter
{
using System.Drawing;
using System.Windows.Forms;

internal static class WindowSettings
{
	private const string MainWindowStateKey = "Main Window State";
	private const string MainWindowLeftKey = "Main Window Left";
	private const string MainWindowTopKey = "Main Window Top";
	private const string MainWindowWidthKey = "Main Window Width";
	private const string MainWindowHeightKey = "Main Window Height";
	private const string OptionsWidthKey = "Options width";
	private const string OptionsHeightKey = "Options height";

	internal static void RestoreMainWindow(Form form)
	{
		string windowState = TorbeLio.GetUserValue(MainWindowStateKey, "Normal");
		if (windowState == "Maximized")
		{
			form.WindowState = FormWindowState.Maximized;
		}
		else
		{
			// The size is set before the position checks because they use the new width and
			// height.
			form.Width = General.ToInteger(TorbeLio.GetUserValue(MainWindowWidthKey, form.Width.ToString()));
			form.Height = General.ToInteger(TorbeLio.GetUserValue(MainWindowHeightKey, form.Height.ToString()));

			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			int leftVal = General.ToInteger(TorbeLio.GetUserValue(MainWindowLeftKey, form.Left.ToString()));
			// Example: working area left 0, width 1920, form width 800; a stored left of 1000 is
			// kept (1800 ≤ 1920), and 1200 is rejected, leaving the current Left.
			if (leftVal >= workingArea.Left && (leftVal + form.Width) <= (workingArea.Left + workingArea.Width))
			{
				form.Left = leftVal;
			}
			int topVal = General.ToInteger(TorbeLio.GetUserValue(MainWindowTopKey, form.Top.ToString()));
			if (topVal >= workingArea.Top && (topVal + form.Height) <= (workingArea.Top + workingArea.Height))
			{
				form.Top = topVal;
			}
		}
	}

	internal static void SaveMainWindow(Form form)
	{
	TorbeLio.SetUserValue(MainWindowStateKey, form.WindowState.ToString());
		if (form.WindowState == FormWindowState.Normal)
		{
		TorbeLio.SetUserValue(MainWindowLeftKey, form.Left.ToString());
		TorbeLio.SetUserValue(MainWindowTopKey, form.Top.ToString());
		TorbeLio.SetUserValue(MainWindowWidthKey, form.Width.ToString());
		TorbeLio.SetUserValue(MainWindowHeightKey, form.Height.ToString());
		}
	}

	internal static void RestoreOptionsSize(Form optionsForm)
	{
		// Stored sizes can only enlarge the dialog; the default "0" or a smaller value leaves its
		// current size.
		int optionsWidth = General.ToInteger(TorbeLio.GetUserValue(OptionsWidthKey, "0"));
		if (optionsWidth > optionsForm.Width)
		{
			optionsForm.Width = optionsWidth;
		}
		int optionsHeight = General.ToInteger(TorbeLio.GetUserValue(OptionsHeightKey, "0"));
		if (optionsHeight > optionsForm.Height)
		{
			optionsForm.Height = optionsHeight;
		}
	}

	internal static void SaveOptionsSize(Form optionsForm)
	{
	TorbeLio.SetUserValue(OptionsHeightKey, optionsForm.Height.ToString());
	TorbeLio.SetUserValue(OptionsWidthKey, optionsForm.Width.ToString());
	}
}
}
