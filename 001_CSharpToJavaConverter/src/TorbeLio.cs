/// <summary>
/// Static store for the tool's settings, held in one NorvoVio graph and read or written as a
/// whole with BinaryFormatter. Every accessor assumes the collections in storage are non-null,
/// which the constructor and ReadStorageFile guarantee.
/// </summary>
internal static class TorbeLio
{
    /// <summary>
    /// The single settings graph that every accessor reads and writes. ReadStorageFile replaces it
    /// as a whole only when deserialization succeeds, so a failed read keeps whatever was there
    /// before.
    /// </summary>
    private static TorbeLio.NorvoVio storage;
    /// <summary>
    /// Fixed once in the static constructor and used by SaveToStoragePath. It names a file in the
    /// folder GetStorageDirectory returns.
    /// </summary>
    private static readonly string storagePath;
    /// <summary>
    /// Reported by IsLoaded. It is set by a successful read at startup or through
    /// LoadFromChosenFile, and by LoadFromPath once its file exists.
    /// </summary>
    private static bool isLoaded;
    /// <summary>
    /// Set only by LoadFromPath.
    /// </summary>
    private static bool loadedFromPath;
    /// <summary>
    /// The group key GetResolvedAssembly falls back to when the requested group has no entry for
    /// the assembly; callers see it as g_cLastUsed.
    /// </summary>
    internal static string defaultAssemblyKey;
    static TorbeLio()
    {
        // A fresh graph comes first so that every accessor finds empty collections even when no
        // file can be read.
        TorbeLio.storage = new TorbeLio.NorvoVio();
        TorbeLio.defaultAssemblyKey = ct.aza(-1919174266);
        string legacyPath;
        // GetStorageDirectory also creates the folder, so the copy below and later writes to this
        // path have a directory to go into.
        TorbeLio.storagePath = TorbeLio.GetStorageDirectory() + System.IO.Path.DirectorySeparatorChar.ToString() + aq.vy() + ".tangible";
        if (TorbeLio.loadedFromPath)
        {
            return;
        }
        // Only when no file exists at the storage path is an older file moved in from beside the
        // path that aq.vz() returns. That older path is formed by replacing the text after the
        // last dot with the same fixed extension, or by appending the extension when there is no
        // dot.
        if (!System.IO.File.Exists(TorbeLio.storagePath))
        {
            string applicationPath = aq.vz();
            int dotIndex = applicationPath.LastIndexOf('.');
            if (dotIndex > -1)
            {
                legacyPath = applicationPath.Substring(0, dotIndex) + ".tangible";
            }
            else
            {
                legacyPath = applicationPath + ".tangible";
            }
            // The copy is skipped when both paths are the same. Errors from copying or deleting
            // are swallowed. If the copy succeeded but the delete failed, both files remain, and
            // the next start finds the storage file and does not copy again.
            if (TorbeLio.storagePath != legacyPath && System.IO.File.Exists(legacyPath))
            {
                try
                {
                    System.IO.File.Copy(legacyPath, TorbeLio.storagePath);
                    System.IO.File.Delete(legacyPath);
                }
                catch
                {
                }
            }
        }
        // isLoaded ends true only when a file at the storage path was read and deserialized. A
        // missing or unreadable file leaves the empty graph and false.
        if (System.IO.File.Exists(TorbeLio.storagePath))
        {
            if (TorbeLio.ReadStorageFile(TorbeLio.storagePath))
            {
                TorbeLio.isLoaded = true;
            }
            else
            {
                TorbeLio.isLoaded = false;
            }
        }
        else
        {
            TorbeLio.isLoaded = false;
        }
    }
    /// <summary>
    /// Returns true after replacing storage with the file's graph. Any exception returns false with
    /// storage unchanged: failing to open the file, a type the binder refuses, or a graph that is
    /// not a NorvoVio. This holds because the assignment runs only after Deserialize and the cast
    /// both succeed.
    /// </summary>
    private static bool ReadStorageFile(string path)
    {
        System.IO.StreamReader reader = null;
        try
        {
            reader = new System.IO.StreamReader(path, System.Text.Encoding.UTF8, true);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // The binder limits which types the file may name; anything it rejects throws a
            // SerializationException, which the catch below turns into false.
            formatter.Binder = new TorbeLio.StorageBinder();
            System.IO.Stream stream = reader.BaseStream;
            // The reader's own text decoding is never used; the formatter reads raw bytes from the
            // underlying stream, and seeking to the start makes it begin at the first byte.
            stream.Seek(0L, System.IO.SeekOrigin.Begin);
            TorbeLio.storage = (TorbeLio.NorvoVio)formatter.Deserialize(stream);
            // BinaryFormatter runs neither constructors nor field initialisers, so a field stored
            // as null comes back null rather than as an empty collection. Each one is replaced
            // here, keeping the rule that accessors never meet a null collection.
            if (TorbeLio.storage.OptionSettings == null)
            {
                TorbeLio.storage.OptionSettings = new System.Collections.Generic.Dictionary<string, string>();
            }
            if (TorbeLio.storage.CPlusTargetTypeOverrides == null)
            {
                TorbeLio.storage.CPlusTargetTypeOverrides = new System.Collections.Generic.List<string>();
            }
            if (TorbeLio.storage.FunctionReplacements == null)
            {
                TorbeLio.storage.FunctionReplacements = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
            }
            if (TorbeLio.storage.TypeReplacements == null)
            {
                TorbeLio.storage.TypeReplacements = new System.Collections.Generic.Dictionary<string, string>();
            }
            if (TorbeLio.storage.MemberReplacements == null)
            {
                TorbeLio.storage.MemberReplacements = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
            }
            if (TorbeLio.storage.StringReplacements == null)
            {
                TorbeLio.storage.StringReplacements = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
            }
            if (TorbeLio.storage.SnippetColorCodings == null)
            {
                TorbeLio.storage.SnippetColorCodings = new System.Collections.Generic.Dictionary<SnippetColorItem, string>();
            }
            if (TorbeLio.storage.UserSettings == null)
            {
                TorbeLio.storage.UserSettings = new System.Collections.Generic.Dictionary<string, string>();
            }
            if (TorbeLio.storage.ProjectGroups == null)
            {
                TorbeLio.storage.ProjectGroups = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>();
            }
            if (TorbeLio.storage.ResolvedAssemblies == null)
            {
                TorbeLio.storage.ResolvedAssemblies = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>();
            }
            if (TorbeLio.storage.DictionaryOfDictionariesOfLists == null)
            {
                TorbeLio.storage.DictionaryOfDictionariesOfLists = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>>();
            }
            if (TorbeLio.storage.HistoryItems == null)
            {
                TorbeLio.storage.HistoryItems = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>();
            }
            if (TorbeLio.storage.HistoryProjectItems == null)
            {
                TorbeLio.storage.HistoryProjectItems = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>();
            }
            if (TorbeLio.storage.ProjectHistoryTargetsAndStats == null)
            {
                TorbeLio.storage.ProjectHistoryTargetsAndStats = new System.Collections.Generic.Dictionary<string, string>();
            }
            if (TorbeLio.storage.FolderHistoryTargetsAndStats == null)
            {
                TorbeLio.storage.FolderHistoryTargetsAndStats = new System.Collections.Generic.Dictionary<string, string>();
            }
            return true;
        }
        catch (System.Exception)
        {
            return false;
        }
        finally
        {
            // Closing the reader also closes the file stream it opened, on success and failure
            // alike.
            if (reader != null)
            {
                reader.Close();
            }
        }
    }
    /// <summary>
    /// Has no effect of its own. As with any static member, its first call runs the static
    /// constructor, which finds and loads the settings file.
    /// </summary>
    internal static void Noop()
    {
    }
    /// <summary>
    /// Reads the file at the path bz.apz returns. An empty path returns false without reading. A
    /// failed read returns false and leaves both storage and isLoaded unchanged.
    /// </summary>
    internal static bool LoadFromChosenFile()
    {
        string path = bz.apz(ct.aza(-1919174232) + aq.vy() + ct.aza(-1919173035), string.Empty, ".tangible", string.Empty, string.Empty, bz.apy());
        if (path.Length > 0 && TorbeLio.ReadStorageFile(path))
        {
            TorbeLio.isLoaded = true;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns false without touching anything when the file does not exist; otherwise it sets both
    /// flags and then reads the file into storage.
    /// </summary>
    internal static bool LoadFromPath(string path)
    {
        if (System.IO.File.Exists(path))
        {
            TorbeLio.loadedFromPath = true;
            TorbeLio.isLoaded = true;
            TorbeLio.ReadStorageFile(path);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Nothing is written when bz.apy returns an empty path.
    /// </summary>
    internal static void SaveToChosenFile()
    {
        string path = bz.apy(ct.aza(-1919172999) + aq.vy() + ct.aza(-1919173009), string.Empty, string.Empty, string.Empty, aq.vy() + ".tangible", bz.apy());
        if (path.Length > 0)
        {
            TorbeLio.WriteStorageFile(path);
        }
    }
    /// <summary>
    /// Writes the whole current graph over the file the static constructor read from.
    /// </summary>
    internal static void SaveToStoragePath()
    {
        TorbeLio.WriteStorageFile(TorbeLio.storagePath);
    }
    /// <summary>
    /// The file is opened with append set to false, so any existing content is replaced by the
    /// serialized graph.
    /// </summary>
    private static void WriteStorageFile(string path)
    {
        System.IO.StreamWriter writer = null;
        try
        {
            writer = new System.IO.StreamWriter(path, false, System.Text.Encoding.UTF8);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Serialize(writer.BaseStream, TorbeLio.storage);
        }
        catch
        {
            // Every exception is caught here, and only this string and the path are handed to
            // bz.apy, so no caller of the save methods sees a failure.
            bz.apy(ct.aza(-1919173094) + path);
        }
        finally
        {
            if (writer != null)
            {
                writer.Close();
            }
        }
    }
    /// <summary>
    /// Reflects the latest load, not only startup: LoadFromChosenFile and LoadFromPath can set it
    /// later.
    /// </summary>
    internal static bool IsLoaded()
    {
        return TorbeLio.isLoaded;
    }
    /// <summary>
    /// Gives the colour for an item with no stored entry. Keywords and Text share DarkRed, and any
    /// other value gives default(Color), which is Color.Empty.
    /// </summary>
    internal static System.Drawing.Color GetDefaultColor(SnippetColorItem item)
    {
        SnippetColorItem current = item;
        switch (current)
        {
            case SnippetColorItem.Braces:
                return System.Drawing.Color.Blue;
            case SnippetColorItem.Rounds:
                return System.Drawing.Color.Teal;
            case SnippetColorItem.Contents:
                return System.Drawing.Color.Green;
            case SnippetColorItem.Comments:
                return System.Drawing.Color.Gray;
            case SnippetColorItem.Keywords:
                return System.Drawing.Color.DarkRed;
            case SnippetColorItem.Text:
                return System.Drawing.Color.DarkRed;
        }
        return default(System.Drawing.Color);
    }
    internal static void ResetColorCoding(SnippetColorItem item)
    {
        // Only an existing entry is reset, to the default colour's name; an item with no entry
        // already reads back as its default through GetColorCoding.
        if (TorbeLio.storage.SnippetColorCodings.ContainsKey(item))
        {
            TorbeLio.storage.SnippetColorCodings[item] = TorbeLio.GetDefaultColor(item).Name;
        }
    }
    /// <summary>
    /// Colours are stored by name. A colour that has no known name is stored as its ARGB value in
    /// hex, which is read back with FromArgb.
    /// </summary>
    internal static System.Drawing.Color GetColorCoding(SnippetColorItem item)
    {
        // Worked example: a stored "Blue" is a known colour and comes straight from FromName. A
        // stored "ff123456" is unknown, so it parses as hex to -15584170 (0xFF123456 as a signed
        // int), and FromArgb gives back alpha 255, red 0x12, green 0x34 and blue 0x56. A string
        // that is neither returns whatever FromName produced.
        if (TorbeLio.storage.SnippetColorCodings.ContainsKey(item))
        {
            string name = TorbeLio.storage.SnippetColorCodings[item];
            System.Drawing.Color named = System.Drawing.Color.FromName(name);
            int argb;
            if (!named.IsKnownColor && int.TryParse(name, System.Globalization.NumberStyles.HexNumber, null, out argb))
            {
                return System.Drawing.Color.FromArgb(argb);
            }
            return named;
        }
        return TorbeLio.GetDefaultColor(item);
    }
    /// <summary>
    /// Stores color.Name, which is the colour's name for named colours and its ARGB value in hex
    /// for colours made from an ARGB value; these are the two forms GetColorCoding reads back.
    /// </summary>
    internal static void SetColorCoding(SnippetColorItem item, System.Drawing.Color color)
    {
        if (TorbeLio.storage.SnippetColorCodings.ContainsKey(item))
        {
            TorbeLio.storage.SnippetColorCodings[item] = color.Name;
        }
        else
        {
            TorbeLio.storage.SnippetColorCodings.Add(item, color.Name);
        }
    }
    [System.Diagnostics.DebuggerHidden]
    internal static string GetOptionSetting(string key, string defaultValue)
    {
        // OptionSettings is checked first. A key found only in UserSettings is moved across on
        // this first read, removed there and added here. Later reads therefore find it in
        // OptionSettings, and GetUserSetting no longer returns it.
        if (TorbeLio.storage.OptionSettings.ContainsKey(key))
        {
            return TorbeLio.storage.OptionSettings[key];
        }
        if (TorbeLio.storage.UserSettings.ContainsKey(key))
        {
            string value = TorbeLio.storage.UserSettings[key];
            TorbeLio.storage.UserSettings.Remove(key);
            TorbeLio.storage.OptionSettings.Add(key, value);
            return value;
        }
        // A key found in neither dictionary returns defaultValue without storing it.
        return defaultValue;
    }
    [System.Diagnostics.DebuggerHidden]
    internal static void SetOptionSetting(string key, string value)
    {
        // Adds the key or overwrites its value; SetUserSetting does the same for UserSettings.
        if (TorbeLio.storage.OptionSettings.ContainsKey(key))
        {
            TorbeLio.storage.OptionSettings[key] = value;
            return;
        }
        TorbeLio.storage.OptionSettings.Add(key, value);
    }
    [System.Diagnostics.DebuggerHidden]
    internal static void RemoveOptionSetting(string key)
    {
        // An absent key is left alone with no error, here and in RemoveUserSetting.
        if (TorbeLio.storage.OptionSettings.ContainsKey(key))
        {
            TorbeLio.storage.OptionSettings.Remove(key);
        }
    }
    [System.Diagnostics.DebuggerHidden]
    internal static string GetUserSetting(string key, string defaultValue)
    {
        // Only UserSettings is read, so a key already moved across by GetOptionSetting gives
        // defaultValue here.
        if (TorbeLio.storage.UserSettings.ContainsKey(key))
        {
            return TorbeLio.storage.UserSettings[key];
        }
        return defaultValue;
    }
    [System.Diagnostics.DebuggerHidden]
    internal static void SetUserSetting(string key, string value)
    {
        if (TorbeLio.storage.UserSettings.ContainsKey(key))
        {
            TorbeLio.storage.UserSettings[key] = value;
            return;
        }
        TorbeLio.storage.UserSettings.Add(key, value);
    }
    [System.Diagnostics.DebuggerHidden]
    internal static void RemoveUserSetting(string key)
    {
        if (TorbeLio.storage.UserSettings.ContainsKey(key))
        {
            TorbeLio.storage.UserSettings.Remove(key);
        }
    }
    [System.Diagnostics.DebuggerHidden]
    internal static System.Collections.Generic.List<string> GetNestedList(string outerKey, string innerKey)
    {
        // Returns the stored list itself, so changes to it are kept and saved. When either key is
        // missing, a new empty list is returned that is not stored, and changes to it are lost
        // unless it is passed to SetNestedList.
        if (TorbeLio.storage.DictionaryOfDictionariesOfLists != null && TorbeLio.storage.DictionaryOfDictionariesOfLists.ContainsKey(outerKey) && TorbeLio.storage.DictionaryOfDictionariesOfLists[outerKey].ContainsKey(innerKey))
        {
            return TorbeLio.storage.DictionaryOfDictionariesOfLists[outerKey][innerKey];
        }
        return new System.Collections.Generic.List<string>();
    }
    [System.Diagnostics.DebuggerHidden]
    internal static void SetNestedList(string outerKey, string innerKey, System.Collections.Generic.List<string> list)
    {
        // Creates the inner dictionary for a new outer key. It then stores the caller's list
        // object itself under the inner key, replacing any earlier list.
        if (TorbeLio.storage.DictionaryOfDictionariesOfLists != null)
        {
            if (!TorbeLio.storage.DictionaryOfDictionariesOfLists.ContainsKey(outerKey))
            {
                TorbeLio.storage.DictionaryOfDictionariesOfLists.Add(outerKey, new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>());
            }
            if (TorbeLio.storage.DictionaryOfDictionariesOfLists[outerKey].ContainsKey(innerKey))
            {
                TorbeLio.storage.DictionaryOfDictionariesOfLists[outerKey][innerKey] = list;
            }
            else
            {
                TorbeLio.storage.DictionaryOfDictionariesOfLists[outerKey].Add(innerKey, list);
            }
        }
    }
    /// <summary>
    /// Keeps one entry per assembly name per group when the group is written only through this
    /// method, with the latest entry at the end. Example: with ("A","p1") stored, a call with
    /// "A","p2" removes the old pair and appends ("A","p2"). Calling again with "A","p2" finds the
    /// identical pair and changes nothing, not even its position.
    /// </summary>
    internal static void SetResolvedAssembly(string groupKey, string assemblyName, string assemblyPath)
    {
        if (!TorbeLio.storage.ResolvedAssemblies.ContainsKey(groupKey))
        {
            TorbeLio.storage.ResolvedAssemblies.Add(groupKey, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>());
        }
        System.Collections.Generic.KeyValuePair<string, string> newEntry = new System.Collections.Generic.KeyValuePair<string, string>(assemblyName, assemblyPath);
        // List.Contains compares both key and value, so only a pair identical in both counts as
        // already present.
        if (!TorbeLio.storage.ResolvedAssemblies[groupKey].Contains(newEntry))
        {
            System.Collections.Generic.KeyValuePair<string, string> oldEntry;
            oldEntry = default(System.Collections.Generic.KeyValuePair<string, string>);
            bool found = false;
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, string>> enumerator = TorbeLio.storage.ResolvedAssemblies[groupKey].GetEnumerator();
            while (enumerator.MoveNext())
            {
                System.Collections.Generic.KeyValuePair<string, string> entry = enumerator.Current;
                if (entry.Key == assemblyName)
                {
                    oldEntry = entry;
                    found = true;
                    break;
                }
            }
            // Only the first entry with the same name is removed before the new pair is appended.
            if (found)
            {
                TorbeLio.storage.ResolvedAssemblies[groupKey].Remove(oldEntry);
            }
            TorbeLio.storage.ResolvedAssemblies[groupKey].Add(newEntry);
        }
    }
    /// <summary>
    /// Looks in the named group first, then in the defaultAssemblyKey group, and returns the path
    /// of the first entry whose name matches. An empty string means neither group has one.
    /// </summary>
    internal static string GetResolvedAssembly(string groupKey, string assemblyName)
    {
        System.Collections.Generic.KeyValuePair<string, string> groupEntry;
        if (TorbeLio.storage.ResolvedAssemblies.ContainsKey(groupKey) && TorbeLio.TryFindEntry(assemblyName, TorbeLio.storage.ResolvedAssemblies[groupKey], out groupEntry))
        {
            return groupEntry.Value;
        }
        System.Collections.Generic.KeyValuePair<string, string> defaultEntry;
        if (TorbeLio.storage.ResolvedAssemblies.ContainsKey(TorbeLio.defaultAssemblyKey) && TorbeLio.TryFindEntry(assemblyName, TorbeLio.storage.ResolvedAssemblies[TorbeLio.defaultAssemblyKey], out defaultEntry))
        {
            return defaultEntry.Value;
        }
        return string.Empty;
    }
    internal static void AddHistoryItem(string groupKey, string itemKey, int firstCount, int secondCount, int thirdCount)
    {
        // Worked example: counts 3, 0, 12 give "3@0@12@" followed by today's short date in the
        // current culture, the '@'-separated form the history lists read back.
        string stats = firstCount.ToString() + "@" + secondCount.ToString() + "@" + thirdCount.ToString() + "@" + System.DateTime.Now.ToShortDateString();
        // Creates the group on first use. Any existing entry for the item is removed and the new
        // one appended, so the list runs from the oldest save to the newest.
        if (!TorbeLio.storage.HistoryItems.ContainsKey(groupKey))
        {
            TorbeLio.storage.HistoryItems.Add(groupKey, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>());
        }
        System.Collections.Generic.KeyValuePair<string, string> oldEntry;
        if (TorbeLio.TryFindEntry(itemKey, TorbeLio.storage.HistoryItems[groupKey], out oldEntry))
        {
            TorbeLio.storage.HistoryItems[groupKey].Remove(oldEntry);
        }
        System.Collections.Generic.KeyValuePair<string, string> newEntry = new System.Collections.Generic.KeyValuePair<string, string>(itemKey, stats);
        TorbeLio.storage.HistoryItems[groupKey].Add(newEntry);
    }
    /// <summary>
    /// Removes the whole group and every item in it; an unknown group is ignored.
    /// </summary>
    internal static void RemoveHistoryItems(string groupKey)
    {
        if (TorbeLio.storage.HistoryItems.ContainsKey(groupKey))
        {
            TorbeLio.storage.HistoryItems.Remove(groupKey);
        }
    }
    internal static void ClearHistoryItems()
    {
        TorbeLio.storage.HistoryItems.Clear();
    }
    /// <summary>
    /// Returns the live dictionary rather than a copy, so callers' changes are kept and written by
    /// the next save. The getters below follow the same rule.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> GetHistoryItems()
    {
        return TorbeLio.storage.HistoryItems;
    }
    internal static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> GetStringReplacements()
    {
        return TorbeLio.storage.StringReplacements;
    }
    internal static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> GetFunctionReplacements()
    {
        return TorbeLio.storage.FunctionReplacements;
    }
    internal static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> GetMemberReplacements()
    {
        return TorbeLio.storage.MemberReplacements;
    }
    internal static System.Collections.Generic.Dictionary<string, string> GetTypeReplacements()
    {
        return TorbeLio.storage.TypeReplacements;
    }
    internal static System.Collections.Generic.List<string> GetCPlusTargetTypeOverrides()
    {
        return TorbeLio.storage.CPlusTargetTypeOverrides;
    }
    /// <summary>
    /// Returns null for an unknown group, unlike GetNestedList, which returns an empty list; a
    /// returned list is the stored one.
    /// </summary>
    internal static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> GetProjectGroup(string groupName)
    {
        if (TorbeLio.storage.ProjectGroups.ContainsKey(groupName))
        {
            return TorbeLio.storage.ProjectGroups[groupName];
        }
        return null;
    }
    /// <summary>
    /// Copies the keys into a new list and sorts it with the default string comparer, so callers
    /// can change the result without touching the groups.
    /// </summary>
    internal static System.Collections.Generic.List<string> GetProjectGroupNames()
    {
        System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>.KeyCollection.Enumerator enumerator = TorbeLio.storage.ProjectGroups.Keys.GetEnumerator();
        while (enumerator.MoveNext())
        {
            string name = enumerator.Current;
            names.Add(name);
        }
        if (names.Count > 0)
        {
            names.Sort();
        }
        return names;
    }
    /// <summary>
    /// Returns the live key collection; adding or removing groups while enumerating it makes the
    /// enumerator throw.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>.KeyCollection GetProjectGroupKeys()
    {
        return TorbeLio.storage.ProjectGroups.Keys;
    }
    /// <summary>
    /// Does nothing when the old name is missing or the new name is already taken; otherwise the
    /// same item list moves to the new name.
    /// </summary>
    internal static void RenameProjectGroup(string oldName, string newName)
    {
        if (TorbeLio.storage.ProjectGroups.ContainsKey(oldName) && !TorbeLio.storage.ProjectGroups.ContainsKey(newName))
        {
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> items = TorbeLio.storage.ProjectGroups[oldName];
            TorbeLio.storage.ProjectGroups.Remove(oldName);
            TorbeLio.storage.ProjectGroups.Add(newName, items);
        }
    }
    internal static void RemoveProjectGroup(string groupName)
    {
        if (TorbeLio.storage.ProjectGroups.ContainsKey(groupName))
        {
            TorbeLio.storage.ProjectGroups.Remove(groupName);
        }
    }
    internal static bool HasProjectGroup(string groupName)
    {
        return TorbeLio.storage.ProjectGroups.ContainsKey(groupName);
    }
    /// <summary>
    /// Removes only the first entry with the key.
    /// </summary>
    internal static void RemoveProjectGroupItem(string groupName, string itemKey)
    {
        System.Collections.Generic.KeyValuePair<string, string> entry;
        if (TorbeLio.storage.ProjectGroups.ContainsKey(groupName) && TorbeLio.TryFindEntry(itemKey, TorbeLio.storage.ProjectGroups[groupName], out entry))
        {
            TorbeLio.storage.ProjectGroups[groupName].Remove(entry);
        }
    }
    internal static bool ProjectGroupContains(string groupName, string itemKey)
    {
        return TorbeLio.storage.ProjectGroups.ContainsKey(groupName) && TorbeLio.ContainsEntry(itemKey, TorbeLio.storage.ProjectGroups[groupName]);
    }
    internal static void EnsureProjectGroup(string groupName)
    {
        if (!TorbeLio.storage.ProjectGroups.ContainsKey(groupName))
        {
            TorbeLio.storage.ProjectGroups.Add(groupName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>());
        }
    }
    /// <summary>
    /// Creates the group when needed. If an item with the same key is already present, it is left
    /// as it is: its value is not updated and the new value is dropped.
    /// </summary>
    internal static void AddProjectGroupItem(string groupName, string itemKey, string itemValue)
    {
        if (!TorbeLio.storage.ProjectGroups.ContainsKey(groupName))
        {
            TorbeLio.storage.ProjectGroups.Add(groupName, new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>());
        }
        if (TorbeLio.ContainsEntry(itemKey, TorbeLio.storage.ProjectGroups[groupName]))
        {
            return;
        }
        TorbeLio.storage.ProjectGroups[groupName].Add(new System.Collections.Generic.KeyValuePair<string, string>(itemKey, itemValue));
    }
    /// <summary>
    /// A linear scan using ordinal string equality that returns on the first match. TryFindEntry
    /// does the same but also hands back that entry, and gives default(KeyValuePair) with false
    /// when nothing matches.
    /// </summary>
    private static bool ContainsEntry(string key, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> entries)
    {
        System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, string>> enumerator = entries.GetEnumerator();
        while (enumerator.MoveNext())
        {
            System.Collections.Generic.KeyValuePair<string, string> entry = enumerator.Current;
            if (entry.Key == key)
            {
                return true;
            }
        }
        return false;
    }
    private static bool TryFindEntry(string key, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> entries, out System.Collections.Generic.KeyValuePair<string, string> found)
    {
        System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, string>> enumerator = entries.GetEnumerator();
        while (enumerator.MoveNext())
        {
            System.Collections.Generic.KeyValuePair<string, string> entry = enumerator.Current;
            if (entry.Key == key)
            {
                found = entry;
                return true;
            }
        }
        found = default(System.Collections.Generic.KeyValuePair<string, string>);
        return false;
    }
    // The names the callers use for the members above.
    internal static bool SettingsFileFoundOnStartup => TorbeLio.IsLoaded();
    internal static string g_cLastUsed => TorbeLio.defaultAssemblyKey;
    internal static string GetUserValue(string key, string defaultValue) => TorbeLio.GetUserSetting(key, defaultValue);
    internal static void SetUserValue(string key, string value) => TorbeLio.SetUserSetting(key, value);
    internal static string GetOptionValue(string key, string defaultValue) => TorbeLio.GetOptionSetting(key, defaultValue);
    internal static void SetOptionValue(string key, string value) => TorbeLio.SetOptionSetting(key, value);
    internal static void RemoveOptionValue(string key) => TorbeLio.RemoveOptionSetting(key);
    internal static string LastResolvedAssemblyPath(string groupKey, string assemblyName) => TorbeLio.GetResolvedAssembly(groupKey, assemblyName);
    internal static void AddResolvedAssembly(string groupKey, string assemblyName, string assemblyPath) => TorbeLio.SetResolvedAssembly(groupKey, assemblyName, assemblyPath);
    internal static void SaveHistoryItem(string groupKey, string itemKey, int firstCount, int secondCount, int thirdCount) => TorbeLio.AddHistoryItem(groupKey, itemKey, firstCount, secondCount, thirdCount);
    internal static void DeleteHistoryItem(string groupKey) => TorbeLio.RemoveHistoryItems(groupKey);
    internal static void ClearAllHistoryItems() => TorbeLio.ClearHistoryItems();
    internal static bool ProjectGroupExists(string groupName) => TorbeLio.HasProjectGroup(groupName);
    /// <summary>
    /// Builds and sorts a new list on every read of this property.
    /// </summary>
    internal static System.Collections.Generic.List<string> SortedProjectGroups => TorbeLio.GetProjectGroupNames();
    internal static System.Collections.Generic.Dictionary<string, string> TypeReplacementsList => TorbeLio.GetTypeReplacements();
    internal static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> StringReplacementsList => TorbeLio.GetStringReplacements();
    internal static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> MemberReplacementsList => TorbeLio.GetMemberReplacements();
    internal static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> NorvoVioHistoryItems => TorbeLio.GetHistoryItems();
    internal static void ExportToBackupFile() => TorbeLio.SaveToChosenFile();
    /// <summary>
    /// Replaces the current settings only when a chosen file is read successfully; the result says
    /// whether that happened.
    /// </summary>
    internal static bool ImportFromBackupFile() => TorbeLio.LoadFromChosenFile();
    /// <summary>
    /// The project history and the per-source targets and statistics are stored beside the
    /// history items; like GetHistoryItems these return or change the live collections.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, string> NorvoVioProjectHistoryTargetsAndStats => TorbeLio.storage.ProjectHistoryTargetsAndStats;
    internal static System.Collections.Generic.Dictionary<string, string> NorvoVioFolderHistoryTargetsAndStats => TorbeLio.storage.FolderHistoryTargetsAndStats;
    // Projects and folders are saved to the one history (SaveHistoryItem), so the project list's
    // names remove from it too.
    internal static void DeleteHistoryProjectItem(string groupKey) => TorbeLio.RemoveHistoryItems(groupKey);
    /// <summary>
    /// Clears every group in the shared history, including those saved for folders, exactly as
    /// ClearAllHistoryItems does.
    /// </summary>
    internal static void ClearAllHistoryProjectItems() => TorbeLio.ClearHistoryItems();
    /// <summary>
    /// Appends a fixed subfolder and aq.vy() to a system folder. Each call also creates the folder
    /// if it is missing.
    /// </summary>
    internal static string GetStorageDirectory()
    {
        string subPath = "\\TangibleSync\\" + aq.vy();
        string directory = string.Empty;
        bool useLocal = false;
        try
        {
            // ApplicationData is tried first. LocalApplicationData is used when that attempt
            // throws, and CommonApplicationData when the local attempt fails too.
            directory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + subPath;
            if (string.IsNullOrEmpty(directory))
            {
                useLocal = true;
            }
        }
        catch
        {
            useLocal = true;
        }
        if (useLocal)
        {
            bool useCommon = false;
            try
            {
                directory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + subPath;
                if (string.IsNullOrEmpty(directory))
                {
                    useCommon = true;
                }
            }
            catch
            {
                useCommon = true;
            }
            if (useCommon)
            {
                try
                {
                    directory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + subPath;
                }
                catch
                {
                }
            }
        }
        if (!System.IO.Directory.Exists(directory))
        {
            // CreateDirectory also creates any missing parent folders, so the folder exists on
            // return and the settings file can be written straight into it.
            System.IO.Directory.CreateDirectory(directory);
        }
        return directory;
    }
    private sealed class StorageBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// Matches the stream's assembly by simple name only, so version or key differences between
        /// builds do not block a load. Only this assembly, SnippetColorItem's assembly and mscorlib
        /// are searched. Any other assembly, a type not found there, or a type IsPermitted refuses
        /// makes this throw, which ReadStorageFile turns into false.
        /// </summary>
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            string simpleName = new System.Reflection.AssemblyName(assemblyName).Name;
            System.Reflection.Assembly assembly = null;
            if (simpleName == typeof(TorbeLio).Assembly.GetName().Name)
            {
                assembly = typeof(TorbeLio).Assembly;
            }
            else if (simpleName == typeof(SnippetColorItem).Assembly.GetName().Name)
            {
                assembly = typeof(SnippetColorItem).Assembly;
            }
            else if (simpleName == "mscorlib")
            {
                assembly = typeof(object).Assembly;
            }
            // GetType with false returns null for an unknown name instead of throwing, so a
            // missing type reaches the single throw below.
            System.Type type = assembly != null ? assembly.GetType(typeName, false) : null;
            if (type != null && StorageBinder.IsPermitted(type))
            {
                return type;
            }
            throw new System.Runtime.Serialization.SerializationException(typeName);
        }
        /// <summary>
        /// Allows primitives, string, NorvoVio, SnippetColorItem, arrays of allowed types,
        /// and System.Collections.Generic types from mscorlib whose type arguments are all allowed.
        /// This covers the comparers and KeyValuePair inside the stored dictionaries.
        /// </summary>
        private static bool IsPermitted(System.Type type)
        {
            // Worked example: the array inside a List<KeyValuePair<string,string>> is
            // KeyValuePair<string,string>[]. Its element type is generic, from mscorlib and in
            // System.Collections.Generic, and both its arguments are string, so the array passes.
            if (type.IsArray)
            {
                return StorageBinder.IsPermitted(type.GetElementType());
            }
            if (type.IsPrimitive || type == typeof(string) || type == typeof(TorbeLio.NorvoVio) || type == typeof(SnippetColorItem))
            {
                return true;
            }
            // A generic type from another namespace or assembly, or one with any argument that is
            // not allowed, is refused. The check recurses through nested arguments such as the
            // List inside Dictionary<string, List<string>>.
            if (type.IsGenericType && type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic")
            {
                foreach (System.Type argument in type.GetGenericArguments())
                {
                    if (!StorageBinder.IsPermitted(argument))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// [Serializable] is needed for BinaryFormatter to write this class. Its field names and types
    /// are what the file records, so renaming or retyping a field affects reading files saved
    /// earlier.
    /// </summary>
    [System.Serializable]
    private sealed class NorvoVio
    {
        /// <summary>
        /// Each field starts as an empty collection, so a fresh graph needs no null checks; only
        /// deserialization can leave one null, which ReadStorageFile repairs.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, string> OptionSettings = new System.Collections.Generic.Dictionary<string, string>();
        internal System.Collections.Generic.List<string> CPlusTargetTypeOverrides = new System.Collections.Generic.List<string>();
        internal System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> FunctionReplacements = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
        internal System.Collections.Generic.Dictionary<string, string> TypeReplacements = new System.Collections.Generic.Dictionary<string, string>();
        internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> MemberReplacements = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
        internal System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> StringReplacements = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
        /// <summary>
        /// Keys are SnippetColorItem values, and values are the colour strings SetColorCoding
        /// writes.
        /// </summary>
        internal System.Collections.Generic.Dictionary<SnippetColorItem, string> SnippetColorCodings = new System.Collections.Generic.Dictionary<SnippetColorItem, string>();
        internal System.Collections.Generic.Dictionary<string, string> UserSettings = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Each group maps to a list of key and value pairs kept in insertion order; the lookups
        /// scan it for the first matching key.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> ProjectGroups = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>();
        internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> ResolvedAssemblies = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>();
        internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>> DictionaryOfDictionariesOfLists = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>>();
        /// <summary>
        /// Maps a group key to pairs of item key and stats string, in the '@'-separated form
        /// AddHistoryItem writes.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> HistoryItems = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>();
        internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> HistoryProjectItems = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>();
        internal System.Collections.Generic.Dictionary<string, string> ProjectHistoryTargetsAndStats = new System.Collections.Generic.Dictionary<string, string>();
        internal System.Collections.Generic.Dictionary<string, string> FolderHistoryTargetsAndStats = new System.Collections.Generic.Dictionary<string, string>();
        public NorvoVio()
        {
        }
    }
}
