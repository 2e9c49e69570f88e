namespace CSharpToJavaConverter
{
    /// <summary>This class gets and sets the user's stored folder locations and History dialog preferences.</summary>
    internal static class UserSettings
    {
        /// <summary>
        /// These keys name the stored values. Renaming a key means values saved under the old name
        /// are no longer found.
        /// </summary>
        private const string LastSaveSnippetDirKey = "last_save_snippet_dir";
        private const string LastInsertFileDirKey = "last_insert_file_dir";
        private const string LastOptionsFolderKey = "last_options_folder";
        private const string LastSourceFolderKey = "last_source_folder";
        private const string LastTargetFolderKey = "last_target_folder";
        private const string LastSourceProjectFolderKey = "last_source_project_folder";
        private const string PreferredHistorySortColumnKey = "preferred_history_sort_column";
        private const string PreferHistorySortDescendingKey = "prefer_history_sort_descending";

        /// <summary>This property gets/sets the last snippet folder location.</summary>
        public static string LastSnippetFolder
        {
            // Folder settings read as an empty string when nothing has been stored yet.
            get => _g3059._g2100(LastSaveSnippetDirKey, "");
            set => _g3059._g2104(LastSaveSnippetDirKey, value);
        }

        /// <summary>This property gets/sets the last insert file folder location.</summary>
        public static string LastInsertFileFolder
        {
            get => _g3059._g2100(LastInsertFileDirKey, "");
            set => _g3059._g2104(LastInsertFileDirKey, value);
        }

        /// <summary>This property gets/sets the last options folder location.</summary>
        public static string LastOptionsFolder
        {
            get => _g3059._g2100(LastOptionsFolderKey, "");
            set => _g3059._g2104(LastOptionsFolderKey, value);
        }

        /// <summary>This property gets/sets the last source folder location.</summary>
        public static string LastSourceFolder
        {
            get => _g3059._g2100(LastSourceFolderKey, "");
            set => _g3059._g2104(LastSourceFolderKey, value);
        }

        /// <summary>This property gets/sets the last target folder location.</summary>
        public static string LastTargetFolder
        {
            get => _g3059._g2100(LastTargetFolderKey, "");
            set => _g3059._g2104(LastTargetFolderKey, value);
        }

        /// <summary>This property gets/sets the last source project folder location.</summary>
        public static string LastSourceProjectFolder
        {
            get => _g3059._g2100(LastSourceProjectFolderKey, "");
            set => _g3059._g2104(LastSourceProjectFolderKey, value);
        }

        /// <summary>This property gets/sets the preferred sort column in the History dialog.</summary>
        public static int PreferredHistorySortColumn
        {
            // With nothing stored, the History dialog sorts by column 0, ascending.
            get => _g3059._g2102(PreferredHistorySortColumnKey, 0);
            set => _g3059.Copyright_LorriVik_g2106(PreferredHistorySortColumnKey, value);
        }

        /// <summary>This property gets/sets the preference of sort order in the History dialog.</summary>
        public static bool PreferHistorySortDescending
        {
            get => _g3059.Copyright_LorriVik_g2101(PreferHistorySortDescendingKey, false);
            set => _g3059._g2105(PreferHistorySortDescendingKey, value);
        }

    }
}
