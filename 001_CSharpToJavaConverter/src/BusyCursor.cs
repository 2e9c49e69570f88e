/*
 * Counts nested busy requests so the wait cursor stays up while any Add lacks its matching Remove.
 * Only the last Remove, or a Reset, restores the default cursor.
 */
using System.Windows.Forms;

internal static class BusyCursor
{
	private static int busyCount;

	[global::System.Diagnostics.DebuggerHidden]
	internal static void Add()
	{
		BusyCursor.busyCount++;
		Cursor.Current = Cursors.WaitCursor;
	}


	[global::System.Diagnostics.DebuggerHidden]
	internal static void Remove()
	{
		BusyCursor.busyCount--;
		if (BusyCursor.busyCount < 0)
		{
			BusyCursor.busyCount = 0;
		}
		if (BusyCursor.busyCount == 0)
		{
			Cursor.Current = Cursors.Default;
		}
	}


	[global::System.Diagnostics.DebuggerHidden]
	internal static void Reset()
	{
		BusyCursor.busyCount = 0;
		Cursor.Current = Cursors.Default;
	}
}
