/*
 * Static helpers for splitting path strings, reading and writing whole text files, mirroring and
 * pruning folder trees, and running the dialogs that open source files, save results and check a
 * target folder. Path splitting looks only at backslashes, except in GetPathDifferences. The
 * recursive folder routines walk the source tree depth-first. They map each subfolder to the
 * target by plain string replacement of the root. Several routines show message boxes owned by
 * z_a5.z_a25. SaveResults both reads and updates the remembered folder in z_a35.z_a37.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

internal static class SupportRoutines
{
	/// <summary>
	/// Cuts everything up to the last backslash, trimming the rest only in that case, then cuts
	/// from the last dot. For example, C:\src\Form1.cs gives Form1. A name with no dot comes back
	/// whole, and ".gitignore" gives an empty string.
	/// </summary>
	internal static string GetFileNameWithoutExtension(global::System.String filePath)
	{
		global::System.String result;
		int num = filePath.LastIndexOf("\\");
		if (num > -1)
		{
			result = filePath.Substring(num + 1).Trim();
		}
		else
		{
			result = filePath;
		}
		int num2 = result.LastIndexOf(".");
		if (num2 > -1)
		{
			return result.Substring(0, num2);
		}
		return result;
	}


	internal static void ReadFile(global::System.String fileName, out global::System.String content, out global::System.Text.Encoding encoding)
	{
		// Encoding.Default is only the fallback. With detection on, a byte order mark overrides
		// it, and CurrentEncoding read after ReadToEnd reports the encoding actually used, so the
		// caller can write the file back the same way.
		global::System.IO.StreamReader streamReader = new global::System.IO.StreamReader(fileName, Encoding.Default, true);
		content = streamReader.ReadToEnd();
		encoding = streamReader.CurrentEncoding;
		streamReader.Close();
	}


	internal static void ReadFile(global::System.String fileName, out global::System.String content)
	{
		global::System.IO.StreamReader streamReader = new global::System.IO.StreamReader(fileName, Encoding.Default, true);
		content = streamReader.ReadToEnd();
		streamReader.Close();
	}


	internal static void WriteFile(global::System.String fileName, global::System.String content, global::System.Text.Encoding encoding)
	{
		// The append argument is false, so any existing file is overwritten.
		global::System.IO.StreamWriter streamWriter = new global::System.IO.StreamWriter(fileName, false, encoding);
		streamWriter.Write(content);
		streamWriter.Close();
	}


	internal static void AppendFile(global::System.String fileName, global::System.String content, global::System.Text.Encoding encoding)
	{
		// Same as WriteFile but appends: the file is created if it is absent, and content is added
		// at its end.
		global::System.IO.StreamWriter streamWriter = new global::System.IO.StreamWriter(fileName, true, encoding);
		streamWriter.Write(content);
		streamWriter.Close();
	}


	/// <summary>
	/// Fills the caller's list depth-first: this folder's matches first, then each subfolder's in
	/// turn. The list is never cleared, so repeated calls keep adding to it.
	/// </summary>
	internal static void GetFilesRecursive(string folder, string searchPattern, List<string> files)
	{
		string[] foundFiles = Directory.GetFiles(folder, searchPattern);
		files.AddRange(foundFiles);
		string[] directories = Directory.GetDirectories(folder);
		for (int i = 0; i < directories.Length; i++)
		{
			string path = directories[i];
			GetFilesRecursive(path, searchPattern, files);
		}
	}


	/// <summary>
	/// Creates each missing target folder before descending into the source's subfolders. A
	/// subfolder's target is its full path with sourceRoot replaced by targetRoot. For example,
	/// root C:\in to D:\out maps C:\in\a\b to D:\out\a\b. Replace is case-sensitive and acts on
	/// every occurrence in the path.
	/// </summary>
	internal static void CreateTargetFolders(global::System.String sourceFolder, global::System.String targetFolder, global::System.String sourceRoot, global::System.String targetRoot)
	{
		if (!Directory.Exists(targetFolder))
		{
			System.IO.Directory.CreateDirectory(targetFolder);
		}
		string[] directories = System.IO.Directory.GetDirectories(sourceFolder);
		for (int i = 0; i < directories.Length; i++)
		{
			string text = directories[i];
			string target = text.Replace(sourceRoot, targetRoot);
			CreateTargetFolders(text, target, sourceRoot, targetRoot);
		}
	}


	/// <summary>
	/// Same walk as the four-argument overload, but only folders this call actually creates go into
	/// createdFolders. That list can later be passed to DeleteEmptyFolders so it removes just those
	/// folders.
	/// </summary>
	internal static void CreateTargetFolders(global::System.String sourceFolder, global::System.String targetFolder, global::System.String sourceRoot, global::System.String targetRoot, global::System.Collections.Generic.List<global::System.String> createdFolders)
	{
		if (!Directory.Exists(targetFolder))
		{
			System.IO.Directory.CreateDirectory(targetFolder);
			createdFolders.Add(targetFolder);
		}
		string[] directories = System.IO.Directory.GetDirectories(sourceFolder);
		for (int i = 0; i < directories.Length; i++)
		{
			string text = directories[i];
			string target = text.Replace(sourceRoot, targetRoot);
			CreateTargetFolders(text, target, sourceRoot, targetRoot, createdFolders);
		}
	}


	/// <summary>
	/// If the folder's whole subtree holds no files, the folder is deleted with everything under
	/// it, and any delete error is ignored. Otherwise the same test repeats for each immediate
	/// subfolder. Empty branches are pruned, and any folder with a file anywhere below it survives.
	/// </summary>
	internal static void DeleteEmptyFolders(global::System.String folder)
	{
		string[] array = Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories);
		if (array.Length == 0)
		{
			try
			{
				System.IO.Directory.Delete(folder, true);
			}
			catch
			{
			}
		}
		else
		{
			global::System.String[] directories = System.IO.Directory.GetDirectories(folder);
			for (int i = 0; i < directories.Length; i++)
			{
				global::System.String text = directories[i];
				DeleteEmptyFolders(text);
			}
		}
	}


	/// <summary>
	/// A file-free folder is deleted only if it appears in deletableFolders, by exact,
	/// case-sensitive match. An empty folder not in the list is left in place, and its subfolders
	/// are not visited either.
	/// </summary>
	internal static void DeleteEmptyFolders(global::System.String folder, global::System.Collections.Generic.List<global::System.String> deletableFolders)
	{
		string[] array = Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories);
		if (array.Length == 0)
		{
			if (deletableFolders.Contains(folder))
			{
				try
				{
					System.IO.Directory.Delete(folder, true);
				}
				catch
				{
				}
			}
		}
		else
		{
			global::System.String[] directories = System.IO.Directory.GetDirectories(folder);
			for (int i = 0; i < directories.Length; i++)
			{
				global::System.String text = directories[i];
				DeleteEmptyFolders(text, deletableFolders);
			}
		}
	}


	/// <summary>
	/// An empty fileName means the user is asked for one. Blank or whitespace-only results are
	/// refused with a message, and nothing is written.
	/// </summary>
	internal static void SaveResults(global::System.String fileName, global::System.String results)
	{
		if (results.Trim().Length == 0)
		{
			MessageBox.Show(z_a5.z_a25, "There are no conversion results to save at this time", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}
		if (fileName.Length == 0)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Title = "Save " + z_a989.z_a1011 + " Results";
			string defaultExt = z_a989.z_a1012;
			saveFileDialog.Filter = z_a989.z_a1011 + " Code Files (*" + defaultExt + ")|*." + defaultExt + "|All Files (*.*)|*.*";
			saveFileDialog.DefaultExt = defaultExt;
			saveFileDialog.AddExtension = true;
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.OverwritePrompt = true;
			// Opens the dialog in the folder remembered from the last save, but only when that
			// folder is set and still exists.
			if (z_a35.z_a37.Length > 0 && Directory.Exists(z_a35.z_a37))
			{
				saveFileDialog.InitialDirectory = z_a35.z_a37;
			}
			if (saveFileDialog.ShowDialog(z_a5.z_a25) == DialogResult.OK)
			{
				fileName = saveFileDialog.FileName;
			}
			else
			{
				// Cancelling the dialog abandons the save with no file touched.
				return;
			}
		}

		// An existing file is never overwritten. It is renamed to name.bak, or, if that exists, to
		// the first free name.bakN counting from 1. For example, with out.java.bak and
		// out.java.bak1 present, it becomes out.java.bak2.
		if (File.Exists(fileName))
		{
			if (!File.Exists(fileName + ".bak"))
			{
				File.Move(fileName, fileName + ".bak");
			}
			else
			{
				int num = 1;
				while (File.Exists(fileName + ".bak" + num.ToString()))
				{
					num++;
				}
				File.Move(fileName, fileName + ".bak" + num.ToString());
			}
		}

		System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
		// Remembers this folder as the starting directory for the next save dialog.
		z_a35.z_a37 = fileInfo.DirectoryName;

		// Each \n in the trimmed text is replaced with z_a649.z_a654 before the text is written
		// with Encoding.Default.
		WriteFile(fileName, results.Trim().Replace('\n'.ToString(), z_a649.z_a654), Encoding.Default);

		// When z_a5.z_a12 is set, the application exits right after a successful write.
		if (z_a5.z_a12)
		{
			Application.Exit();
		}
	}


	/// <summary>
	/// Climbs one parent of basePath for each ".." consumed from relativePath, then appends what
	/// remains. For example, C:\a\b\c with ..\..\x.cs gives C:\a\x.cs. With no ".." at all, text
	/// stays empty and the result is a backslash followed by relativePath.
	/// </summary>
	internal static global::System.String ResolveRelativePath(global::System.String basePath, global::System.String relativePath)
	{
		string text = "";
		while (relativePath.IndexOf("..", 0) > -1)
		{
			if (relativePath == "..")
			{
				relativePath = "";
			}
			else
			{
				// Removes the three characters of a leading "..\" together.
				relativePath = relativePath.Substring(3);
			}
			DirectoryInfo parent = null;
			if (text.Length == 0)
			{
				parent = Directory.GetParent(basePath);
			}
			else
			{
				parent = Directory.GetParent(text);
			}
			// At a drive root GetParent yields null, so text keeps its current value and further
			// ".." segments have no effect.
			if (parent != null)
			{
				text = parent.FullName;
			}
		}
		if (relativePath.Length == 0)
		{
			return text;
		}
		return text + "\\" + relativePath;
	}


	/// <summary>
	/// Returns the text after the last backslash, or the whole input when there is none. A trailing
	/// backslash gives an empty string.
	/// </summary>
	internal static global::System.String GetFileName(global::System.String filePath)
	{
		int num = filePath.LastIndexOf("\\");
		if (num == -1)
		{
			return filePath;
		}
		return filePath.Substring(num + 1);
	}


	/// <summary>
	/// Returns the text before the last backslash, so C:\src\a.cs gives C:\src. With no backslash,
	/// the input itself comes back rather than an empty string.
	/// </summary>
	internal static global::System.String GetFolder(global::System.String filePath)
	{
		int num = filePath.LastIndexOf("\\");
		if (num == -1)
		{
			return filePath;
		}
		return filePath.Substring(0, num);
	}


	/// <summary>
	/// Passes an existing folder to Process.Start; a missing folder only produces a warning box.
	/// </summary>
	internal static void OpenFolder(string folder)
	{
		if (Directory.Exists(folder))
		{
			global::System.Diagnostics.Process process = new global::System.Diagnostics.Process();
			process.StartInfo = new global::System.Diagnostics.ProcessStartInfo(folder);
			process.Start();
			return;
		}
		MessageBox.Show(z_a5.z_a25, "The path " + folder + " could not be found.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}


	/// <summary>
	/// Checks the file first and then its folder, with a separate warning for each missing case.
	/// </summary>
	internal static void OpenContainingFolder(global::System.String filePath)
	{
		if (File.Exists(filePath))
		{
			global::System.IO.FileInfo fileInfo = new global::System.IO.FileInfo(filePath);
			global::System.String fullName = fileInfo.DirectoryName;
			if (Directory.Exists(fullName))
			{
				global::System.Diagnostics.Process process = new global::System.Diagnostics.Process();
				global::System.Diagnostics.ProcessStartInfo procStartInfo = new global::System.Diagnostics.ProcessStartInfo(fullName);
				process.StartInfo = procStartInfo;
				process.Start();
				return;
			}
			MessageBox.Show(z_a5.z_a25, "The path " + fullName + " could not be found.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		MessageBox.Show(z_a5.z_a25, "The file " + filePath + " could not be found.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}


	/// <summary>
	/// Appends the line plus z_a649.z_a654 only while z_a48.z_a52 is true; otherwise the call does
	/// nothing.
	/// </summary>
	internal static void LogLine(global::System.String fileName, global::System.String line)
	{
		if (z_a48.z_a52)
		{
			AppendFile(fileName, line + z_a649.z_a654, Encoding.Default);
		}
	}


	/// <summary>
	/// On OK, loads the whole file into codeBox and returns true, with the outputs set to the
	/// file's bare name and its folder. Cancel, or a file that no longer exists by the time of the
	/// check, returns false with both outputs empty.
	/// </summary>
	internal static bool OpenSourceFile(global::System.String defaultExtension, global::System.String filePattern, global::System.Windows.Forms.RichTextBox codeBox, global::System.String initialFolder, out global::System.String selectedFileName, out global::System.String selectedFolder)
	{
		selectedFileName = "";
		selectedFolder = "";
		OpenFileDialog openFileDialog = new OpenFileDialog();
		if (Directory.Exists(initialFolder))
		{
			openFileDialog.InitialDirectory = initialFolder;
		}
		openFileDialog.DefaultExt = defaultExtension;
		openFileDialog.Filter = "Source Code Files (" + filePattern + ")|" + filePattern + "|All Files (*.*)|*.*";
		openFileDialog.Title = "Select a Code File to Convert";
		openFileDialog.RestoreDirectory = true;
		openFileDialog.CheckFileExists = true;
		openFileDialog.CheckPathExists = true;
		openFileDialog.AddExtension = true;

		if (openFileDialog.ShowDialog(z_a5.z_a25) == DialogResult.OK)
		{
			string selectedFile = openFileDialog.FileName;
			if (!File.Exists(selectedFile))
			{
				MessageBox.Show(z_a5.z_a25, "The source code file selected does not exist.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			FileInfo openFile = new FileInfo(selectedFile);
			selectedFolder = openFile.DirectoryName;
			selectedFileName = openFile.Name;
			string content;

			ReadFile(selectedFile, out content);

			codeBox.Text = content;
			return true;
		}
		return false;
	}


	/// <summary>
	/// The checks run in order and stop at the first failure: empty target, target equal to source,
	/// target inside source, then a missing target that cannot be created. Only a target that
	/// exists at the end passes.
	/// </summary>
	internal static bool ValidateTargetFolder(global::System.String targetFolder, global::System.String sourceFolder)
	{
		if (targetFolder.Length == 0)
		{
			MessageBox.Show(z_a5.z_a25, "Select a folder for the converted files.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}
		// This is an exact, case-sensitive string comparison.
		if (targetFolder == sourceFolder)
		{
			MessageBox.Show(z_a5.z_a25, "The target folder cannot be the same as the " + z_a989.z_a1013 + " folder.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}
		// A result of zero from z_a649.z_a701, given the target and the source with a trailing
		// backslash, is taken to mean the target lies inside the source.
		if (z_a649.z_a701(targetFolder, sourceFolder + "\\", 0, true, false) == 0)
		{
			MessageBox.Show(z_a5.z_a25, "The target folder cannot be within the " + z_a989.z_a1013 + " folder.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}
		if (!Directory.Exists(targetFolder))
		{
			// Creation errors are ignored; the Exists check that follows decides the outcome
			// instead.
			try
			{
				System.IO.Directory.CreateDirectory(targetFolder);
			}
			catch
			{
			}
			if (!Directory.Exists(targetFolder))
			{
				MessageBox.Show(z_a5.z_a25, "The target folder specified could not be created.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}
		return true;
	}


	/// <summary>
	/// Gives, for each path, its segments after the leading run the two share, as a string that
	/// starts and ends with a backslash. Paths equal apart from case, or a firstPath with no
	/// separator, leave both outputs empty. The separator is chosen from firstPath alone, with
	/// backslash tried before slash. Outputs always use backslashes, and segments are compared
	/// case-sensitively.
	/// </summary>
	internal static void GetPathDifferences(global::System.String firstPath, global::System.String secondPath, out global::System.String firstDifference, out global::System.String secondDifference)
	{
		firstDifference = "";
		secondDifference = "";

		if (firstPath.ToUpper() == secondPath.ToUpper())
		{
			return;
		}
		char c = '\0';
		if (firstPath.IndexOf("\\") > -1)
		{
			c = '\\';
		}
		else if (firstPath.IndexOf('/') > -1)
		{
			c = '/';
		}
		if (c != '\0')
		{
			global::System.String[] array = z_a649.z_a699(firstPath, c);
			global::System.String[] array2 = z_a649.z_a699(secondPath, c);
			// From here each output is at least a single backslash, which is the value it keeps
			// when it has no extra segments.
			firstDifference = "\\";
			secondDifference = "\\";
			for (int i = 0; i < array.Length; i++)
			{
				// The second path ran out first, so only the first gets a tail. For example, [C:,
				// a, b] against [C:, a] gives \b\ and \.
				if (i == array2.Length)
				{
					for (int j = i; j < array.Length; j++)
					{
						firstDifference = firstDifference + array[j] + "\\";
					}
					return;
				}
				// At the first mismatch both tails start here. For example, [C:, a, b] against
				// [C:, a, x, y] gives \b\ and \x\y\.
				if (array[i] != array2[i])
				{
					for (int j = i; j < array.Length; j++)
					{
						firstDifference = firstDifference + array[j] + "\\";
					}
					for (int k = i; k < array2.Length; k++)
					{
						secondDifference = secondDifference + array2[k] + "\\";
					}
					return;
				}
				// The first path ended on a match while the second has more segments. For example,
				// [C:, a] against [C:, a, b] gives \ and \b\.
				if (i == array.Length - 1 && i < array2.Length - 1)
				{
					for (int l = i + 1; l < array2.Length; l++)
					{
						secondDifference = secondDifference + array2[l] + "\\";
					}
					return;
				}
			}
		}
	}
}
