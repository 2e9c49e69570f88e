/*
 * Saves and restores the main window's state, size and position as per-user values under fixed
 * keys. Size is applied before position, because the position check uses the restored width and
 * height.
 */
using System.Windows.Forms;

static partial class WindowSettings
{
	private const string StateKey = "Main Window State";
	private const string LeftKey = "Main Window Left";
	private const string TopKey = "Main Window Top";
	private const string WidthKey = "Main Window Width";
	private const string HeightKey = "Main Window Height";

	internal static void RestoreWindow(Form form)
	{
		// get window state
		string state = TorbeLio.GetUserValue(StateKey, "Normal");
		
		// if maximized then do not set location and size
		if (state == "Maximized")
		{
			// Returning here leaves the saved bounds unused. The window keeps its current normal
			// bounds for when it is restored down.
			form.WindowState = FormWindowState.Maximized;
			return;
		}
		
		// retrieve window size and set if valid
		form.Width = StringLibrary.ToInt(TorbeLio.GetUserValue(WidthKey, form.Width.ToString()));
		form.Height = StringLibrary.ToInt(TorbeLio.GetUserValue(HeightKey, form.Height.ToString()));
		
		// retrieve window location, set if valid
		System.Drawing.Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
		int left = StringLibrary.ToInt(TorbeLio.GetUserValue(LeftKey, form.Left.ToString()));
		// Each axis is checked on its own. With a working area at left 0 and width 1920, and a
		// form width of 800, any left from 0 to 1120 is accepted. A left of 1200 is rejected, and
		// the form keeps its current left.
		if (left >= workingArea.Left && left + form.Width <= workingArea.Left + workingArea.Width)
		{
			form.Left = left;
		}
		int top = StringLibrary.ToInt(TorbeLio.GetUserValue(TopKey, form.Top.ToString()));
		if (top >= workingArea.Top && top + form.Height <= workingArea.Top + workingArea.Height)
		{
			form.Top = top;
		}
	}
	
	internal static void SaveWindow(Form form)
	{
		// The state name is always stored, but the bounds are stored only in the Normal state. A
		// maximized or minimized window therefore keeps the last normal bounds on disk.
		TorbeLio.SetUserValue(StateKey, form.WindowState.ToString());
		
		// save window size and position if normal
		if (form.WindowState == FormWindowState.Normal)
		{
			TorbeLio.SetUserValue(LeftKey, form.Left.ToString());
			TorbeLio.SetUserValue(TopKey, form.Top.ToString());
			TorbeLio.SetUserValue(WidthKey, form.Width.ToString());
			TorbeLio.SetUserValue(HeightKey, form.Height.ToString());
		}
	}
}
