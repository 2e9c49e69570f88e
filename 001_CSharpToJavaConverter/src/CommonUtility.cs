using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

/// <summary>
/// Contains several commonly used methods.
/// </summary>
static class CommonUtility
{
    /// <summary>
    /// Gets the name of a file without the extension.
    /// </summary>
    internal static string GetNameWithoutExtension(string Path)
    {
        string FileName;

        // Only a backslash counts as a separator, so with forward slashes the whole path is
        // treated as the file name.
        int Slash = StringSearch.LastIndexOf(Path, @"\");
        if (Slash > -1)
            FileName = Path.Substring(Slash + 1).Trim();
        else
            FileName = Path;

        // This cuts at the first dot, not the last, so "a.b.cs" gives "a". A name starting with a
        // dot gives an empty string.
        int Dot = StringSearch.FindChar(FileName, '.');
        if (Dot > -1)
            return FileName.Substring(0, Dot);

        return FileName;
    }

    /// <summary>
    /// Reads and returns entire text file content as a string.
    /// </summary>
    internal static void ReadTextFile(string FilePath, out string Text, out System.Text.Encoding Encoding)
    {
        // The true argument lets a byte-order mark override the default code page. Without a mark,
        // the file is read using Const.DefaultCodePage.
        using (StreamReader Streamer = new StreamReader(FilePath, System.Text.Encoding.GetEncoding(Const.DefaultCodePage), true))
        {
            Text = Streamer.ReadToEnd();
            // CurrentEncoding is read after ReadToEnd because the reader only settles the encoding
            // from the BOM once it has read the data.
            Encoding = Streamer.CurrentEncoding;
            Streamer.Close();
        }
    }

    /// <summary>
    /// Overloaded method that does not return the encoding.
    /// </summary>
    internal static void ReadTextFile(string FilePath, out string Text)
    {
        using (StreamReader Streamer = new StreamReader(FilePath, System.Text.Encoding.GetEncoding(Const.DefaultCodePage), true))
        {
            Text = Streamer.ReadToEnd();
            Streamer.Close();
        }
    }

    /// <summary>
    /// Writes a string of text to a writable file.
    /// </summary>
    internal static void WriteTextFile(string FilePath, string Text, System.Text.Encoding Encoding)
    {
        //If the file already exists and is read-only, then delete it.
        FileInfo fileInfo;
        // A read-only file is made writable and then deleted, because StreamWriter cannot
        // overwrite a read-only file.
        if (File.Exists(FilePath))
        {
            fileInfo = new FileInfo(FilePath);
            if (fileInfo.IsReadOnly)
            {
                fileInfo.IsReadOnly = false;
                File.Delete(FilePath);
            }
        }
        else
        {
            //However, if the associated directory does not exist, then create it.
            string RestOfPath = Path.GetDirectoryName(FilePath);
            // Only checked when the file is missing, since an existing file means its folder
            // already exists.
            if (!Directory.Exists(RestOfPath))
                Directory.CreateDirectory(RestOfPath);
        }

        System.Text.Encoding FileEncoding;
        // Code page 65001 is UTF-8. A fresh encoding is built here so the BOM choice comes from
        // Const.EncodeWithoutBOMHeader, not from the encoding the caller passed in.
        if (Encoding.CodePage == 65001)//UTF8 code page
            FileEncoding = new System.Text.UTF8Encoding(Const.EncodeWithoutBOMHeader);
        else
            FileEncoding = Encoding;

        //Write the text string.
        using (StreamWriter Streamer = new StreamWriter(FilePath, false, FileEncoding))
        {
            Streamer.Write(Text);
            Streamer.Close();
        }
    }

    /// <summary>
    /// Writes text to a file, appending to the end rather than overwriting the original text.
    /// </summary>
    /// <remarks>
    /// Assumes all necessary directory level(s) exist in the path specified.
    /// </remarks>
    internal static void AppendTextToFile(string FilePath, string Text, System.Text.Encoding Encoding)
    {
        System.Text.Encoding FileEncoding;
        if (Encoding.CodePage == 65001)//UTF8 code page
            FileEncoding = new System.Text.UTF8Encoding(Const.EncodeWithoutBOMHeader);
        else
            FileEncoding = Encoding;

        // The true argument appends to the file and creates it if it is missing. The folder is not
        // created, so a missing directory makes this throw.
        using (StreamWriter Streamer = new StreamWriter(FilePath, true, FileEncoding))
        {
            Streamer.Write(Text);
            Streamer.Close();
        }
    }

    /// <summary>
    /// Writes a single file to a new location.
    /// </summary>
    internal static void CopyFile(string SourceFilePath, string NewFilePath)
    {
        // Empty paths or a copy onto itself do nothing. The second check catches one file named in
        // two forms, such as a relative path and a full path.
        if (SourceFilePath.Length == 0 || NewFilePath.Length == 0 || SourceFilePath == NewFilePath)
            return;
        if (Path.GetFullPath(SourceFilePath) == Path.GetFullPath(NewFilePath))
            return;

        if (File.Exists(NewFilePath))
        {
            FileInfo fileInfo = new FileInfo(NewFilePath);
            if (fileInfo.IsReadOnly)
            {
                fileInfo.IsReadOnly = false;
                File.Delete(NewFilePath);
            }
        }

        // Overwrite is on, but File.Copy still fails on a read-only target, which is why the
        // read-only file was deleted above.
        File.Copy(SourceFilePath, NewFilePath, true);
    }

    /// <summary>
    /// Writes an entire directory to a new location.
    /// </summary>
    internal static void CopyDirectory(string SourceDirectoryPath, string NewDirectoryPath)
    {
        if (SourceDirectoryPath.Length == 0 || NewDirectoryPath.Length == 0 || SourceDirectoryPath == NewDirectoryPath)
            return;

        if (!Directory.Exists(NewDirectoryPath))
            Directory.CreateDirectory(NewDirectoryPath);

        string[] SubFiles = Directory.GetFiles(SourceDirectoryPath);
        foreach (string FilePath in SubFiles)
        {
            string NewFilePath = Path.Combine(NewDirectoryPath, Path.GetFileName(FilePath));
            // This copy has no overwrite flag, so a file already at the target makes it throw.
            File.Copy(FilePath, NewFilePath);
        }

        string[] SubDirectories = Directory.GetDirectories(SourceDirectoryPath);
        foreach (string DirectoryPath in SubDirectories)
        {
            string NewSubDirectoryPath = Path.Combine(NewDirectoryPath, Path.GetFileName(DirectoryPath));
            // Subfolders are copied in depth-first order. Empty subfolders are still created,
            // because each recursive call creates its target first.
            CopyDirectory(DirectoryPath, NewSubDirectoryPath);
        }
    }

    /// <summary>
    /// Gets all file paths from a directory that match the arbitrary search pattern.
    /// </summary>
    internal static void GetFilesFromDirectory(string SourceDirectoryPath, string Pattern, List<string> Files)
    {
        // Results are added to the caller's list, so the list is not cleared first. Files come
        // before subfolder files, and the search is depth-first.
        string[] SubFiles = Directory.GetFiles(SourceDirectoryPath, Pattern);
        Files.AddRange(SubFiles);
        
        string[] SubDirectories = Directory.GetDirectories(SourceDirectoryPath);
        foreach (string DirectoryPath in SubDirectories)
            GetFilesFromDirectory(DirectoryPath, Pattern, Files);
    }

    /// <summary>
    /// Returns the file path of the first file found from a directory that matches the arbitrary search pattern.
    /// </summary>
    internal static void GetFileFromDirectory(string SourceDirectoryPath, string Pattern, out string File)
    {
        // An empty string means not found. Files in the current folder win over any file in a
        // subfolder.
        File = "";

        string[] SubFiles = Directory.GetFiles(SourceDirectoryPath, Pattern);
        if (SubFiles.Length > 0)
        {
            File = SubFiles[0];
            return;
        }

        string[] SubDirectories = Directory.GetDirectories(SourceDirectoryPath);
        foreach (string DirectoryPath in SubDirectories)
        {
            GetFileFromDirectory(DirectoryPath, Pattern, out File);
            // The recursive call resets File to "" each time, so a miss in one subfolder does not
            // keep an old value.
            if (File.Length > 0)
                return;
        }

        return;
    }

    /// <summary>
    /// Changes all the folder name in a directory tree.
    /// </summary>
    internal static void RecreateDirectoryTree(string SourceDirectoryPath, string NewDirectoryPath, string Find, string ReplaceWith)
    {
        if (!Directory.Exists(NewDirectoryPath))
            Directory.CreateDirectory(NewDirectoryPath);

        string[] SubDirectories = Directory.GetDirectories(SourceDirectoryPath);
        for (int Counter = 0; Counter < SubDirectories.Length; Counter++)
        {
            // Replace works on the whole source path, so the renamed target sits beside the source
            // tree. The Find text can also match parent folder names.
            string NewSubDirectoryPath = SubDirectories[Counter].Replace(Find, ReplaceWith);
            RecreateDirectoryTree(SubDirectories[Counter], NewSubDirectoryPath, Find, ReplaceWith);
        }
    }

    /// <summary>
    /// Changes all the folder name in a directory tree.
    /// </summary>
    internal static void RecreateDirectoryTree(string SourceDirectoryPath, string NewDirectoryPath, string Find, string ReplaceWith, List<string> NewDirectories)
    {
        if (!Directory.Exists(NewDirectoryPath))
        {
            Directory.CreateDirectory(NewDirectoryPath);
            // Only folders created by this call are recorded, so the cleanup further down deletes
            // only those.
            NewDirectories.Add(NewDirectoryPath);
        }

        string[] SubDirectories = Directory.GetDirectories(SourceDirectoryPath);
        for (int Counter = 0; Counter < SubDirectories.Length; Counter++)
        {
            string NewSubDirectoryPath = SubDirectories[Counter].Replace(Find, ReplaceWith);
            RecreateDirectoryTree(SubDirectories[Counter], NewSubDirectoryPath, Find, ReplaceWith, NewDirectories);
        }
    }

    /// <summary>
    /// Removes the directory tree if no files exist within them.
    /// </summary>
    internal static void RemoveEmptyDirectoryTree(string DirectoryPath)
    {
        // All nested files are counted, so a folder is deleted only if its whole subtree holds no
        // files. Otherwise each child is checked the same way.
        string[] SubFiles = Directory.GetFiles(DirectoryPath, "*.*", SearchOption.AllDirectories);
        if (SubFiles.Length == 0)//empty
        {
            try
            {
                Directory.Delete(DirectoryPath, true);
            }
            catch { }  // Fails If Directory Is Busy
        }
        else
        {
            string[] SubDirectories = Directory.GetDirectories(DirectoryPath);
            foreach (string Directory in SubDirectories)
                RemoveEmptyDirectoryTree(Directory);
        }
    }

    /// <summary>
    /// Removes the directory tree if no files exist within them.
    /// </summary>
    internal static void RemoveEmptyDirectoryTree(string DirectoryPath, List<string> Options)
    {
        string[] SubFiles = Directory.GetFiles(DirectoryPath, "*.*", SearchOption.AllDirectories);
        if (SubFiles.Length == 0)//empty
        {
            // An empty tree is removed only if this exact path was recorded as created, so folders
            // that existed before stay in place.
            if (Options.Contains(DirectoryPath))
            {
                try
                {
                    Directory.Delete(DirectoryPath, true);
                }
                catch { }  // Fails If Directory Is Busy
            }
        }
        else
        {
            string[] SubDirectories = Directory.GetDirectories(DirectoryPath);
            foreach (string Directory in SubDirectories)
                RemoveEmptyDirectoryTree(Directory, Options);
        }
    }

    /// <summary>
    /// Save the results of the conversion.
    /// </summary>
    internal static void SaveResultsHelper(string SavePath, string ConvertedText)
    {
        SaveResultsHelper(SavePath, ConvertedText, false);
    }

    /// <summary>
    /// Save the results of the conversion.
    /// </summary>
    internal static void SaveResultsHelper(string SavePath, string ConvertedText, bool IsASPNET)
    {
        // Text that is only whitespace counts as having nothing to save.
        if (ConvertedText.Trim().Length == 0)
        {
            MessageBox.Show(Program.MainForm, "There are no conversion results to save at this time", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        SaveFileDialog SaveDialog;
        if (SavePath.Length == 0)
        {
            SaveDialog = new SaveFileDialog();
            if (IsASPNET)
            {
                SaveDialog.Title = "Save ASP.NET Results";
                string FileExtension = ".aspx";
                SaveDialog.Filter = "ASP.NET Code Files (*" + FileExtension + ")|*" + FileExtension + "|All Files (*.*)|*.*";
            }
            else
            {
                SaveDialog.Title = "Save " + TargetLanguage.TargetLanguageName + " Results";
                string FileExtension = TargetLanguage.TargetFileExtension.TrimStart('.');
                SaveDialog.DefaultExt = FileExtension;
                // The dot comes before the placeholder, so the extension is taken without its
                // leading dot.
                SaveDialog.Filter = TargetLanguage.TargetLanguageName + " Code Files (*." + FileExtension + ")|*." + FileExtension + "|All Files (*.*)|*.*";
                SaveDialog.AddExtension = true;
            }
            SaveDialog.RestoreDirectory = true;
            SaveDialog.OverwritePrompt = true;
            if (FilePaths.FileDirectory.Length > 0 && Directory.Exists(FilePaths.FileDirectory))
                SaveDialog.InitialDirectory = FilePaths.FileDirectory;
            if (SaveDialog.ShowDialog(Program.MainForm) == DialogResult.OK)
                SavePath = SaveDialog.FileName;
            else
                return;
        }

        //Backup the file before overwriting.
        if (File.Exists(SavePath))
        {
            // The existing file is renamed, not copied. The first backup is "x.bak", then
            // "x.bak1", "x.bak2" and so on up to the first unused number.
            if (!File.Exists(SavePath + ".bak"))
                File.Move(SavePath, SavePath + ".bak");
            else
            {
                int Counter = 1;
                while (File.Exists(SavePath + ".bak" + Counter))
                    Counter++;
                File.Move(SavePath, SavePath + ".bak" + Counter);
            }
        }

        //Keep track of the folder that was accessed for the next time.
        FilePaths.FileDirectory = Path.GetDirectoryName(SavePath);

        //Write the converted code to the file selected.
        WriteTextFile(SavePath, ConvertedText.Trim().Replace('\n'.ToString(), StringFunctions.NewLine), System.Text.Encoding.GetEncoding(Const.DefaultCodePage));

        if (Program.RunningFromCommandLine)
        {
            System.Console.WriteLine(LanguageProduct.FinishedFileOutputAccess);
            // In command-line mode the app exits once the file has been written.
            Application.Exit();
        }
    }

    /// <summary>
    /// Calculates the path to a relative directory or file.
    /// </summary>
    internal static string CalculatePath(string OriginalPath, string RelativePath)
    {
        // If RelativePath has no "..", this stays empty and only RelativePath is returned.
        string AbsolutePath = "";

        //Normalize the ".." in the path.
        while (StringSearch.IndexOf(RelativePath, "..", 0) > -1)
        {
            if (RelativePath == "..")
                RelativePath = "";
            else
                RelativePath = RelativePath.Substring(3);

            DirectoryInfo directoryInfo = null;
            if (AbsolutePath.Length == 0)
                directoryInfo = Directory.GetParent(OriginalPath);
            else
                directoryInfo = Directory.GetParent(AbsolutePath);
            // At a drive root GetParent returns null, so the path stays where it is.
            if (directoryInfo != null)
                AbsolutePath = directoryInfo.FullName;
        }

        //Append the remaining relative path.
        if (RelativePath.Length == 0)
            return AbsolutePath;
        // For example, OriginalPath "C:\\p\\f.cs" with "..\\x" gives "C:\\x": the first step up is
        // from the file to its folder, and one more step is made.
        return AbsolutePath + @"\" + RelativePath;
    }

    /// <summary>
    /// Gets just the file name or IDs from any file path value that might be given.
    /// </summary>
    internal static string CalculateFileNameOrID(string FilePath)
    {
        int Slash = StringSearch.LastIndexOf(FilePath, @"\");
        if (Slash == -1)
            return FilePath;
        else
            return FilePath.Substring(Slash + 1);
    }

    /// <summary>
    /// Gets just the file path, not even the ending slash, from any path value that might be given.
    /// </summary>
    internal static string CalculatePath(string FilePath)
    {
        int Slash = StringSearch.LastIndexOf(FilePath, @"\");
        if (Slash == -1)
            return FilePath;
        else
            return FilePath.Substring(0, Slash);
    }

    internal static void OpenPathInExplorer(string Path)
    {
        if (Directory.Exists(Path))
        {
            // If directory exist then open it in explorer
            Process P = new Process();
            // Starting a process on a folder path opens it in Windows Explorer through the shell.
            P.StartInfo = new ProcessStartInfo(Path);
            P.Start();
        }
        else
            MessageBox.Show(Program.MainForm, "The path " + Path + " could not be found.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    internal static void OpenFilePathInExplorer(string FilePath)
    {
        if (File.Exists(FilePath))
        {
            string DirectoryPath = Path.GetDirectoryName(FilePath);
            if (Directory.Exists(DirectoryPath))
            {
                // If directory exist then open it in explorer
                Process P = new Process();
                P.StartInfo = new ProcessStartInfo(DirectoryPath);
                P.Start();
            }
            else
                MessageBox.Show(Program.MainForm, "The path " + DirectoryPath + " could not be found.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else
            MessageBox.Show(Program.MainForm, "The file " + FilePath + " could not be found.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Opens the source code file specified.
    /// </summary>
    internal static bool OpenSourceFile(string FileExtension, string Filter, RichTextBox OriginalTextBox, string InitialDirectory, out string FilePath, out string TheFileDirectory)
    {
        FilePath = "";
        TheFileDirectory = "";

        //Display a dialog for them to select a source file.
        OpenFileDialog PickFileDialog = new OpenFileDialog();
        if (Directory.Exists(InitialDirectory))
            PickFileDialog.InitialDirectory = InitialDirectory;
        PickFileDialog.DefaultExt = FileExtension;
        PickFileDialog.Filter = "Source Code Files (" + Filter + ")|" + Filter + "|All Files (*.*)|*.*";
        PickFileDialog.Title = "Select a Code File to Convert";
        PickFileDialog.RestoreDirectory = true;
        PickFileDialog.CheckFileExists = true;
        PickFileDialog.CheckPathExists = true;
        PickFileDialog.AddExtension = true;
        if (PickFileDialog.ShowDialog(Program.MainForm) == DialogResult.OK)
        {
            //Verify that the source code file selected does indeed exist.
            string FullFilePath = PickFileDialog.FileName;
            if (!File.Exists(FullFilePath))
            {
                System.Windows.Forms.MessageBox.Show(Program.MainForm, "The source code file selected does not exist.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            TheFileDirectory = System.IO.Path.GetDirectoryName(FullFilePath);
            FilePath = System.IO.Path.GetFileName(FullFilePath);

            //Read the file to put into the RichTextBox.
            string FileText;
            CommonUtility.ReadTextFile(FullFilePath, out FileText);
            OriginalTextBox.Text = FileText;

            return true;
        }

        return false;
    }

    internal static bool ValidateOutputTargetFolder(string OutputFolderName, string SourceFolderName)
    {
        //Check that the folder name is not blank.
        if (OutputFolderName.Length == 0)
        {
            Program.ClearResults("A folder was not selected for the converted files.");
            return false;
        }

        //Check that the output folder is not the same as the source folder.
        if (OutputFolderName == SourceFolderName)
        {
            Program.ClearResults("The target folder cannot be the same as the " + TargetLanguage.SourceLanguageName + " folder.");
            return false;
        }

        //Check that the output folder does not start with the source folder path.
        // A file list has no source folder, and every rooted path here starts with the separator.
        if (SourceFolderName.Length > 0 && StringFunctions.IndexOfWord(OutputFolderName, SourceFolderName + Path.DirectorySeparatorChar, 0, true, false) == 0)
        {
            Program.ClearResults("The target folder cannot be within the " + TargetLanguage.SourceLanguageName + " folder.");
            return false;
        }

        //Check that the output folder exists.
        if (!Directory.Exists(OutputFolderName))
        {
            try { Directory.CreateDirectory(OutputFolderName); }
            catch {  } // A failure is detected by the existence check below.

            // This check runs again after the create attempt, so a swallowed exception still gives
            // a failure result.
            if (!Directory.Exists(OutputFolderName))
            {
                if (Program.RunningFromCommandLine)
                    System.Console.WriteLine("The target folder specified could not be created.  The target specified was " + OutputFolderName + ".");
                else
                    System.Windows.Forms.MessageBox.Show(Program.MainForm, "The target folder specified could not be created.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        return true;
    }

    internal static string GetCommonPath(string Path1, string Path2)
    {
        string CommonPath = "";
        int SlashLoc = -1;
        // Only '/' separators count. The result keeps its trailing slash and stops at the first
        // segment that differs.
        while ((SlashLoc = StringSearch.IndexOfChar(Path1, '/', SlashLoc + 1)) > -1)
        {
            if (StringFunctions.StartsWithWord(Path2, Path1.Substring(0, SlashLoc + 1), false, false))
                CommonPath = Path1.Substring(0, SlashLoc + 1);
            else
                return CommonPath;
        }
        return CommonPath;
    }

    internal static void ExtractOutstandingPaths(string Path1, string Path2, out string _Path1, out string _Path2)
    {
        _Path1 = "";
        _Path2 = "";

        // Paths that match without regard to case give two empty results.
        if (Path1.ToUpper() == Path2.ToUpper())
            return;

        // Path1 alone decides the separator. If it has none, both results stay empty.
        char separator = '\0';
        if (StringSearch.IndexOf(Path1, "\\") > -1)
            separator = '\\';
        else if (StringSearch.IndexOfChar(Path1, '/') > -1)
            separator = '/';

        if (separator != 0)
        {
            string[] PathArray1 = StringFunctions.SplitOutsideGroups(Path1, separator);
            string[] PathArray2 = StringFunctions.SplitOutsideGroups(Path2, separator);

            // Each result starts and ends with a backslash, for example "\\a\\b\\", whatever
            // separator was used.
            _Path1 = "\\";
            _Path2 = "\\";

            for (int Counter = 0; Counter < PathArray1.Length; Counter++)
            {
                if (Counter == PathArray2.Length)
                {
                    for(int Counter2 = Counter; Counter2 < PathArray1.Length; Counter2++)
                        _Path1 += PathArray1[Counter2] + "\\";
                    break;
                }

                if (PathArray1[Counter] != PathArray2[Counter])
                {
                    for (int Counter2 = Counter; Counter2 < PathArray1.Length; Counter2++)
                        _Path1 += PathArray1[Counter2] + "\\";
                    for (int Counter2 = Counter; Counter2 < PathArray2.Length; Counter2++)
                        _Path2 += PathArray2[Counter2] + "\\";
                    break;
                }

                // When Path1 runs out first, only Path2 keeps a remainder, and _Path1 stays "\\".
                if (Counter == PathArray1.Length - 1 && Counter < PathArray2.Length - 1)
                {
                    for (int Counter2 = Counter + 1; Counter2 < PathArray2.Length; Counter2++)
                        _Path2 += PathArray2[Counter2] + "\\";
                    break;
                }
            }
        }
    }
}
