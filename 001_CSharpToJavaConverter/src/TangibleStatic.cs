/*
 * Keeps user-interface preferences, namely the last used folders and the history sort settings, in
 * static fields. They are loaded once from TorbeLio's user-value store and written back by each
 * property setter. The static constructor reads the current keys with defaults and, for some
 * products named by Application.ProductName, falls back to older keys. The three Load methods fill
 * a ListView from TorbeLio's history dictionaries while window updates are locked. When there are
 * at least two rows, they then apply the stored sort column and direction.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

internal static class TangibleStatic
{
	#region Private Fields

	/// <summary>
	/// Key names in the user-value store; each pairs with a backing field below, is read in the
	/// static constructor and is written by the matching setter.
	/// </summary>
	private const string lastSaveSnippetDirKey = "Last Save Snippet Dir";
	private const string lastInsertFileDirKey = "Last Insert File Dir";
	private const string lastSourceFolderKey = "Last Source Folder";
	private const string lastTargetFolderKey = "Last Target Folder";
	private const string historySortColumnKey = "Preferred history sort column";
	private const string historySortDescendingKey = "Prefer history sort descending";
	private const string projectHistorySortColumnKey = "Preferred project history sort column";
	private const string projectHistorySortDescendingKey = "Prefer project history sort descending";

	private static string lastSaveSnippetDir;
	private static string lastInsertFileDir;
	private static string lastSourceFolder;
	private static string lastTargetFolder;
	private static int historySortColumn;
	private static bool historySortDescending;

	// used if ProductName == Instant C#/VB
	private static int projectHistorySortColumn;
	private static bool projectHistorySortDescending;
	#endregion

	/// <summary>
	/// Runs once before the class is first used. Convert.ToInt32 and Convert.ToBoolean throw if a
	/// stored sort value is not a valid number or boolean, so stored values must be what the
	/// setters wrote.
	/// </summary>
	static TangibleStatic()
	{
		lastSaveSnippetDir = TorbeLio.GetUserValue(lastSaveSnippetDirKey, "");
		lastInsertFileDir = TorbeLio.GetUserValue(lastInsertFileDirKey, "");
		historySortColumn = Convert.ToInt32(TorbeLio.GetUserValue(historySortColumnKey, "0"));
		historySortDescending = Convert.ToBoolean(TorbeLio.GetUserValue(historySortDescendingKey, "false"));
		// For other products the project sort fields keep their defaults of 0 and false.
		if (System.Windows.Forms.Application.ProductName == "Instant C#" || System.Windows.Forms.Application.ProductName == "Instant VB")
		{
			projectHistorySortColumn = Convert.ToInt32(TorbeLio.GetUserValue(projectHistorySortColumnKey, "0"));
			projectHistorySortDescending = Convert.ToBoolean(TorbeLio.GetUserValue(projectHistorySortDescendingKey, "false"));
		}

		lastSourceFolder = TorbeLio.GetUserValue(lastSourceFolderKey, "");
		lastTargetFolder = TorbeLio.GetUserValue(lastTargetFolderKey, "");

		// Only this product reads a legacy insert-file key, and only when the current key is
		// empty.
		if (lastInsertFileDir.Length == 0 && System.Windows.Forms.Application.ProductName == "Java to VB & C# Converter")
		{
			lastInsertFileDir = TorbeLio.GetUserValue("Last Java File Dir", "");
		}

		// fall back to the older product-specific source/target settings
		if (lastSourceFolder.Length == 0 && lastTargetFolder.Length == 0)
		{
			// This fallback runs only when both current folder keys are empty. This product has
			// only a legacy source key, and an unmatched product name leaves both folders empty.
			if (System.Windows.Forms.Application.ProductName == "Clear VB")
			{
				lastSourceFolder = TorbeLio.GetUserValue("Last Source Project Dir", "");
			}
			else // Instant C#/VB
				if (System.Windows.Forms.Application.ProductName == "Instant C#" || System.Windows.Forms.Application.ProductName == "Instant VB")
				{
					lastSourceFolder = TorbeLio.GetUserValue("Last Source Folder Choice", "");
					lastTargetFolder = TorbeLio.GetUserValue("Last Target Folder Choice", "");
				}
				else // Instant C++ JE, C#E, VBE
					if (System.Windows.Forms.Application.ProductName == "Instant C++ Java Edition")
					{
						lastSourceFolder = TorbeLio.GetUserValue("Last Java Dir", "");
						lastTargetFolder = TorbeLio.GetUserValue("Last C++ Dir", "");
					}
					else
						if (System.Windows.Forms.Application.ProductName == "Instant C++ C# Edition")
						{
							lastSourceFolder = TorbeLio.GetUserValue("Last C# Dir", "");
							lastTargetFolder = TorbeLio.GetUserValue("Last C++ Dir", "");
						}
						else
						{
							if (System.Windows.Forms.Application.ProductName == "Instant C++ VB Edition")
							{
								lastSourceFolder = TorbeLio.GetUserValue("Last VB Dir", "");
								lastTargetFolder = TorbeLio.GetUserValue("Last CPlus Dir", "");
							}
						}
		}
	}

	/// <summary>
	/// Clears the in-memory values without calling SetUserValue, so the stored values are still
	/// there when the static constructor next runs in a new process.
	/// </summary>
	internal static void Reset()
	{
		lastSaveSnippetDir = "";
		lastInsertFileDir = "";
		historySortColumn = 0;
		historySortDescending = false;
		projectHistorySortColumn = 0;
		projectHistorySortDescending = false;

		lastSourceFolder = "";
		lastTargetFolder = "";
	}

	/// <summary>
	/// Last folder where a snippet was saved
	/// </summary>
	internal static string LastSaveSnippetDir
	{
		get
		{
			return lastSaveSnippetDir;
		}
		// Each setter updates the field and writes through at once, even when the value is
		// unchanged.
		set
		{
			lastSaveSnippetDir = value;
			TorbeLio.SetUserValue(lastSaveSnippetDirKey, value);
		}
	}

	/// <summary>
	/// Last folder used for inserting a file.
	/// </summary>
	internal static string LastInsertFileDir
	{
		get
		{
			return lastInsertFileDir;
		}
		set
		{
			lastInsertFileDir = value;
			TorbeLio.SetUserValue(lastInsertFileDirKey, value);
		}
	}

	/// <summary>
	/// Last source used
	/// </summary>
	internal static string LastSourceFolder
	{
		get
		{
			return lastSourceFolder;
		}
		set
		{
			lastSourceFolder = value;
			TorbeLio.SetUserValue(lastSourceFolderKey, value);
		}
	}

	/// <summary>
	/// Last target used
	/// </summary>
	internal static string LastTargetFolder
	{
		get
		{
			return lastTargetFolder;
		}
		set
		{
			lastTargetFolder = value;
			TorbeLio.SetUserValue(lastTargetFolderKey, value);
		}
	}

	/// <summary>
	/// The column that should be sorted when user opens the history dialog.
	/// Also used for the folder history.
	/// </summary>
	internal static int HistorySortColumn
	{
		get
		{
			return historySortColumn;
		}
		set
		{
			historySortColumn = value;
			// Stored as text so the static constructor can read it back with Convert.ToInt32; the
			// boolean setters below do the same for Convert.ToBoolean.
			TorbeLio.SetUserValue(historySortColumnKey, value.ToString());
		}
	}

	/// <summary>
	/// True iff the column should be sorted in descending order when user opens the history dialog.
	/// Also used for the folder history.
	/// </summary>
	internal static bool HistorySortDescending
	{
		get
		{
			return historySortDescending;
		}
		set
		{
			historySortDescending = value;
			TorbeLio.SetUserValue(historySortDescendingKey, value.ToString());
		}
	}

	/// <summary>
	/// load grid data and run the sort that's in the user settings
	/// </summary>
	internal static void LoadHistory(System.Windows.Forms.ListView listView, ListViewColumnSorter sorter)
	{
		// Window updates are locked on the list's handle while it is rebuilt; the finally block
		// passes 0 to release the lock even if reading the history throws.
		z_a779.LockWindowUpdate(listView.Handle.ToInt32());

		try
		{
			listView.Items.Clear();

			// Each key maps to a list of name/value pairs, and each pair read becomes one row.
			Dictionary<string, List<KeyValuePair<string, string>>> history = TorbeLio.NorvoVioHistoryItems;
			foreach (string key in history.Keys)
			{
				string name = "";
				foreach (KeyValuePair<string, string> nameDate in history[key])
				{
					// Stops reading a key's list at the first pair whose name equals that of the
					// pair just added; non-adjacent repeats still get their own rows.
					if (name.Length > 0 && name == nameDate.Key)
					{
						break;
					}
					else
					{
						name = nameDate.Key;
						string nt = nameDate.Value;

						string date, time, count, nums;
						string[] pieces = z_a649.z_a699(nt, '@');
						// Three or more pieces from z_a649.z_a699 for '@' fill date, time and
						// count, and a fourth piece is used as nums only when there are exactly
						// four. Fewer than three pieces leave all four blank. For "d@t@5@n" the
						// row is key, name, "n", "d", "t", "5".
						if (pieces.Length >= 3)
						{
							date = pieces[0];
							time = pieces[1];
							count = pieces[2];
							if (pieces.Length == 4)
							{
								nums = pieces[3];
							}
							else
							{
								nums = "";
							}
						}
						else
						{
							date = "";
							time = "";
							count = "";
							nums = "";
						}

						string[] values = {
						key,
						name,
						nums,
						date,
						time,
						count
					};

						ListViewItem item = new ListViewItem(values);

						listView.Items.Add(item);
					}
				}
			}

			// Sorting is skipped for zero or one row and otherwise uses the stored history column
			// and direction.
			if (listView.Items.Count > 1)
			{
				sorter.SortByColumn(historySortColumn, historySortDescending, false);

				z_a779.z_a793(listView);
			}
		}
		finally
		{
			z_a779.LockWindowUpdate(0);
		}
	}

	/// <summary>
	/// The column that should be sorted when user opens the history dialog
	/// </summary>
	internal static int ProjectHistorySortColumn
	{
		get
		{
			return projectHistorySortColumn;
		}
		set
		{
			projectHistorySortColumn = value;
			TorbeLio.SetUserValue(projectHistorySortColumnKey, value.ToString());
		}
	}

	/// <summary>
	/// True iff the column should be sorted in descending order when user opens the history dialog
	/// </summary>
	internal static bool ProjectHistorySortDescending
	{
		get
		{
			return projectHistorySortDescending;
		}
		set
		{
			projectHistorySortDescending = value;
			TorbeLio.SetUserValue(projectHistorySortDescendingKey, value.ToString());
		}
	}

	/// <summary>
	/// load Project grid data and run the sort that's in the user settings
	/// </summary>
	internal static void LoadProjectHistory(System.Windows.Forms.ListView listView, ListViewColumnSorter sorter)
	{
		z_a779.LockWindowUpdate(listView.Handle.ToInt32());

		try
		{
			listView.Items.Clear();

			Dictionary<string, string> targetHistory = TorbeLio.NorvoVioProjectHistoryTargetsAndStats;
			foreach (string key in targetHistory.Keys)
			{
				System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(key);
				string items = targetHistory[key];

				// Three pieces leave the second column blank and fill the next three in order,
				// while four pieces put the fourth piece in the second column. Any other count
				// gives a row holding only the key. For "a@b@c@x" the row is key, "x", "a", "b",
				// "c".
				string[] targetItems = z_a649.z_a699(items, '@');
				if (targetItems.Length == 3)
				{
					item.SubItems.Add("");
					item.SubItems.Add(targetItems[0]);
					item.SubItems.Add(targetItems[1]);
					item.SubItems.Add(targetItems[2]);
				}
				else
				{
					if (targetItems.Length == 4)
					{
						item.SubItems.Add(targetItems[3]);
						item.SubItems.Add(targetItems[0]);
						item.SubItems.Add(targetItems[1]);
						item.SubItems.Add(targetItems[2]);
					}
				}

				listView.Items.Add(item);
			}

			if (listView.Items.Count > 1)
			{
				// Uses the project sort settings, which stay 0 and false unless the product is
				// Instant C# or Instant VB or a setter has run.
				sorter.SortByColumn(projectHistorySortColumn, projectHistorySortDescending, false);

				z_a779.z_a793(listView);
			}
		}
		finally
		{
			z_a779.LockWindowUpdate(0);
		}
	}

	/// <summary>
	/// load folder history data into the grid
	/// </summary>
	internal static void LoadFolderHistory(System.Windows.Forms.ListView listView, ListViewColumnSorter sorter)
	{
		z_a779.LockWindowUpdate(listView.Handle.ToInt32());

		try
		{
			listView.Items.Clear();

			Dictionary<string, string> targetHistory = TorbeLio.NorvoVioFolderHistoryTargetsAndStats;
			foreach (string key in targetHistory.Keys)
			{
				System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(key);
				string items = targetHistory[key];

				// Same row layout as the project history: three pieces get a blank second column,
				// four put the fourth piece there, and other counts give a key-only row.
				string[] targetItems = z_a649.z_a699(items, '@');
				if (targetItems.Length == 3)
				{
					item.SubItems.Add("");
					item.SubItems.Add(targetItems[0]);
					item.SubItems.Add(targetItems[1]);
					item.SubItems.Add(targetItems[2]);
				}
				else
				{
					if (targetItems.Length == 4)
					{
						item.SubItems.Add(targetItems[3]);
						item.SubItems.Add(targetItems[0]);
						item.SubItems.Add(targetItems[1]);
						item.SubItems.Add(targetItems[2]);
					}
				}

				listView.Items.Add(item);
			}

			if (listView.Items.Count > 1)
			{
				// Folder history shares the main history's sort column and direction, not the
				// project ones.
				sorter.SortByColumn(historySortColumn, historySortDescending, false);

				z_a779.z_a793(listView);
			}
		}
		finally
		{
			z_a779.LockWindowUpdate(0);
		}
	}
}
