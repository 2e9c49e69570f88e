/*
 * Persists and restores the main window's state, position and size, and the options dialog size,
 * as string user values through TorbeLio. Save and restore work as pairs. Main-window bounds are
 * saved only in the Normal state. A stored position is applied only if the window then fits inside
 * the primary screen's working area.
 */
using System.Drawing;
using System.Windows.Forms;

internal static partial class WindowSettings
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
		string windowsState = TorbeLio.GetUserValue(MainWindowStateKey, "Normal");

		// set main window state based on last windows state at shutdown
		if (windowsState == "Maximized")
			form.WindowState = FormWindowState.Maximized;
		else
		{
			// Size is restored before position because the fit tests below use the new Width and
			// Height; a missing stored value falls back to the form's current value.
			form.Width = NumberParser.ParseInt(TorbeLio.GetUserValue(MainWindowWidthKey, form.Width.ToString()));
			form.Height = NumberParser.ParseInt(TorbeLio.GetUserValue(MainWindowHeightKey, form.Height.ToString()));

			Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
			int mainWindowLeft = NumberParser.ParseInt(TorbeLio.GetUserValue(MainWindowLeftKey, form.Left.ToString()));

			// Both edges must lie inside the working area, otherwise the current Left stays.
			// Example: with a working area from 0 to 1920 and a width of 1000, left 900 fits
			// (right edge 1900), while left 1000 does not (right edge 2000).
			if (mainWindowLeft >= workingArea.Left && mainWindowLeft + form.Width <= workingArea.Left + workingArea.Width)
				form.Left = mainWindowLeft;

			int mainWindowTop = NumberParser.ParseInt(TorbeLio.GetUserValue(MainWindowTopKey, form.Top.ToString()));

			if (mainWindowTop >= workingArea.Top && mainWindowTop + form.Height <= workingArea.Top + workingArea.Height)
				form.Top = mainWindowTop;
		}
	}
	internal static void SaveMainWindow(Form form)
	{
		TorbeLio.SetUserValue(MainWindowStateKey, form.WindowState.ToString());

		// Maximized or minimized bounds are not written, so the last normal bounds remain for the
		// next restore.
		if (form.WindowState == FormWindowState.Normal)
		{
			TorbeLio.SetUserValue(MainWindowLeftKey, form.Left.ToString());
			TorbeLio.SetUserValue(MainWindowTopKey, form.Top.ToString());
			TorbeLio.SetUserValue(MainWindowWidthKey, form.Width.ToString());
			TorbeLio.SetUserValue(MainWindowHeightKey, form.Height.ToString());
		}
	}

	/// <summary>
	/// Stored sizes can only enlarge the form. The default "0", or any value not larger than the
	/// current size, leaves that dimension unchanged.
	/// </summary>
	internal static void RestoreOptionsSize(Form form)
	{
		int optionsWidth = NumberParser.ParseInt(TorbeLio.GetUserValue(OptionsWidthKey, "0"));

		if (optionsWidth > form.Width)
			form.Width = optionsWidth;

		int optionsHeight = NumberParser.ParseInt(TorbeLio.GetUserValue(OptionsHeightKey, "0"));

		if (optionsHeight > form.Height)
			form.Height = optionsHeight;
	}
	internal static void SaveOptionsSize(Form form)
	{
		TorbeLio.SetUserValue(OptionsHeightKey, form.Height.ToString());
		TorbeLio.SetUserValue(OptionsWidthKey, form.Width.ToString());
	}
}
