/*
 * Keeps a few per-user values, such as recent folders and history sort preferences, as strings
 * through TorbeLio.GetUserValue and TorbeLio.SetUserValue, each with a default. Numeric and
 * boolean settings convert to text on write and back on read. LoadHistory fills a ListView from
 * TorbeLio.NorvoVioHistoryItems, splitting each '@'-separated value into columns, then applies the
 * saved sort column and direction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

internal static partial class UserSettings
{
	/// <summary>
	/// These strings are the stored names; changing one changes which stored entry the property
	/// reads.
	/// </summary>
	private const string LastSaveSnippetDirKey = "Last Save Snippet Dir";
	private const string LastInsertFileDirKey = "Last Insert File Dir";
	private const string LastSourceFolderKey = "Last Source Folder";
	private const string LastTargetFolderKey = "Last Target Folder";
	private const string LastSourceProjectFolderKey = "Last source project folder";
	private const string PreferredHistorySortColumnKey = "Preferred history sort column";
	private const string PreferHistorySortDescendingKey = "Prefer history sort descending";

	internal static string LastSaveSnippetDir
	{
		get
		{
			return TorbeLio.GetUserValue(LastSaveSnippetDirKey, "");
		}

		set
		{
			TorbeLio.SetUserValue(LastSaveSnippetDirKey, value);
		}
	}

	internal static string LastInsertFileDir
	{
		get
		{
			return TorbeLio.GetUserValue(LastInsertFileDirKey, "");
		}

		set
		{
			TorbeLio.SetUserValue(LastInsertFileDirKey, value);
		}
	}

	internal static string LastSourceFolder
	{
		get
		{
			return TorbeLio.GetUserValue(LastSourceFolderKey, "");
		}

		set
		{
			TorbeLio.SetUserValue(LastSourceFolderKey, value);
		}
	}

	internal static string LastTargetFolder
	{
		get
		{
			return TorbeLio.GetUserValue(LastTargetFolderKey, "");
		}

		set
		{
			TorbeLio.SetUserValue(LastTargetFolderKey, value);
		}
	}

	internal static string LastSourceProjectFolder
	{
		get
		{
			return TorbeLio.GetUserValue(LastSourceProjectFolderKey, "");
		}

		set
		{
			TorbeLio.SetUserValue(LastSourceProjectFolderKey, value);
		}
	}


	internal static int PreferredHistorySortColumn
	{
		get
		{
			// A stored value that is not a valid integer makes Convert.ToInt32 throw a
			// FormatException.
			return Convert.ToInt32(TorbeLio.GetUserValue(PreferredHistorySortColumnKey, "0"));
		}

		set
		{
			TorbeLio.SetUserValue(PreferredHistorySortColumnKey, value.ToString());
		}
	}

	internal static bool PreferHistorySortDescending
	{
		get
		{
			// Convert.ToBoolean reads the "True" or "False" text that the setter writes with
			// bool.ToString.
			return Convert.ToBoolean(TorbeLio.GetUserValue(PreferHistorySortDescendingKey, "false"));
		}

		set
		{
			TorbeLio.SetUserValue(PreferHistorySortDescendingKey, value.ToString());
		}
	}

	//Methods:

	internal static void LoadHistory(ListView listView, ListViewColumnSorter sorter)
	{
		BusyCursor.Add();
		try
		{
			listView.BeginUpdate();
			// The sorter is detached while items are added and reattached afterwards.
			listView.ListViewItemSorter = null;
			listView.Items.Clear();
			Dictionary<string, List<KeyValuePair<string, string>>> historyItems = TorbeLio.NorvoVioHistoryItems;
			string key, firstPart, secondPart, thirdPart, fourthPart, value;
			string[] parts, columns;
			ListViewItem item;
			foreach (string group in historyItems.Keys)
			{
				key = "";
				foreach (KeyValuePair<string, string> entry in historyItems[group])
				{
					key = entry.Key;
					value = entry.Value;
					// "a@b@c@d" yields the columns group, key, "d", "a", "b", "c". Three parts
					// leave the fourth blank, and fewer than three leave all four blank.
					parts = _g1378._g1411(value, '@');
					if (parts.Length >= 3)
					{
						firstPart = parts[0];
						secondPart = parts[1];
						thirdPart = parts[2];
						if (parts.Length == 4)
						{
							fourthPart = parts[3];
						}
						else
						{
							fourthPart = "";
						}
					}
					else
					{
						firstPart = "";
						secondPart = "";
						thirdPart = "";
						fourthPart = "";
					}

					columns = new string[]{group, key, fourthPart, firstPart, secondPart, thirdPart};
					item = new ListViewItem(columns);
					listView.Items.Add(item);
				}
			}
			listView.ListViewItemSorter = sorter;
		}
		finally
		{
			// Runs even if filling throws, so EndUpdate and BusyCursor.Remove always pair with the
			// calls made before the try.
			listView.EndUpdate();
			BusyCursor.Remove();
		}

		// The saved sort and row colouring are applied only when there are at least two items.
		if (listView.Items.Count > 1)
		{
			sorter.SortByColumn(PreferredHistorySortColumn, PreferHistorySortDescending, false);
			ConversionUtilities.AlternateRowColors(listView);
		}
	}
}
