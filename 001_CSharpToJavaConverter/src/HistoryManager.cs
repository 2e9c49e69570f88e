using System.Windows.Forms;

/// <summary>
/// The history list's name of the history members of UserSettings; each member calls the existing
/// one. Projects and folders are saved to the one history, so the project names load and sort it
/// too.
/// </summary>
internal static class HistoryManager
{
	internal static void LoadHistory(ListView listView, ListViewColumnSorter sorter) => UserSettings.LoadHistory(listView, sorter);
	internal static void LoadProjectHistory(ListView listView, ListViewColumnSorter sorter) => UserSettings.LoadHistory(listView, sorter);
	internal static int SortColumn { get => UserSettings.PreferredHistorySortColumn; set => UserSettings.PreferredHistorySortColumn = value; }
	internal static bool SortDescending { get => UserSettings.PreferHistorySortDescending; set => UserSettings.PreferHistorySortDescending = value; }
	internal static int ProjectSortColumn { get => UserSettings.PreferredHistorySortColumn; set => UserSettings.PreferredHistorySortColumn = value; }
	internal static bool ProjectSortDescending { get => UserSettings.PreferHistorySortDescending; set => UserSettings.PreferHistorySortDescending = value; }
}
