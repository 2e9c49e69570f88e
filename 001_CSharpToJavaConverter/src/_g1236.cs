using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The _g build's front end of a conversion, which the window and the command line call: the
/// snippet or single file in the window, a project, a folder and a project group; and the package
/// statement step of ProjectConverter's eighth pass. Each conversion checks its paths first (a wrong
/// one is shown, and handed back in message), and the cancel flag is cleared at the end so that the
/// next conversion does not start cancelled.
/// </summary>
internal static class _g1236
{
	/// <summary>
	/// Converts the window's source text into its converted text. A file name makes it a file
	/// conversion rather than a snippet, which the formatting pass heads with the trial notice.
	/// </summary>
	internal static void _g1238(string fileName, bool skipTrialCheck)
	{
		AppUI.MainForm.Copyright_LorriVik_g705 = ConvertCSharpToJava.Convert(AppUI.MainForm._g704, skipTrialCheck, fileName);
	}

	/// <summary>
	/// Converts a project file's code files into the target folder and shows the summary, except
	/// within a group, whose summary comes once at the end.
	/// </summary>
	internal static void _g1239(string projectFile, string targetFolder, bool isGroupConversion, string groupHelperFolder, List<string> projectFiles, List<string> convertedFiles, ref string message)
	{
		int startTicks = Environment.TickCount;
		int lineCount;
		if (_g1236.ConvertProject(projectFile, targetFolder, isGroupConversion, groupHelperFolder, projectFiles, convertedFiles, ref message, out lineCount) && !isGroupConversion)
			AppUI.MainForm._g691(startTicks, lineCount);
	}

	/// <summary>
	/// Converts every source file of a folder and its subfolders into the same folders under the
	/// target folder, and saves the run to the history.
	/// </summary>
	internal static void Copyright_LorriVik_g1240(string sourceFolder, string targetFolder, List<string> sourceFiles, List<string> convertedFiles, ref string message)
	{
		if (sourceFolder.Length == 0)
		{
			message = "Select a folder for the " + TargetLanguage.SourceLanguageName + " source files.";
			AppUI.DisplayToMessageBoxOrConsole(message);
			return;
		}

		if (!Directory.Exists(sourceFolder))
		{
			message = "The " + TargetLanguage.SourceLanguageName + " source folder specified was not found.";
			AppUI.DisplayToMessageBoxOrConsole(message);
			return;
		}

		if (!_g618.Copyright_LorriVik_g635(targetFolder, sourceFolder))
			return;

		int startTicks = Environment.TickCount;
		int lineCount = 0;
		_g996._g1004();
		Java_Target.TargetSnippets.Reset();

		if (!AppUI._g1598)
			_g1626.Add();

		try
		{
			Copyright_LorriVik_g150._g154 = targetFolder;
			Copyright_LorriVik_g150._g153 = sourceFolder;

			List<string> codeFiles = new List<string>();
			CommonUtility.GetFilesFromDirectory(sourceFolder, "*" + TargetLanguage.SourceFileExtension, codeFiles);
			List<string> relativeFolders = new List<string>(new string[codeFiles.Count]);
			sourceFiles.AddRange(codeFiles);

			if (codeFiles.Count == 0)
			{
				AppUI.DisplayToMessageBoxOrConsole("No " + TargetLanguage.SourceLanguageName + " code files could be found in the folder specified.");
				return;
			}

			// The licence's line limit is checked before any folder or file is made.
			if (App._g13 && !App._g26(codeFiles, _g1234.Folders))
				return;

			// The subfolders are made in the target, and each file is then written to the target
			// path of its source path (no relative folder is given).
			CommonUtility.RecreateDirectoryTree(sourceFolder, targetFolder, sourceFolder, targetFolder);

			ProjectConverter.ConvertFiles(codeFiles, sourceFolder, targetFolder, out lineCount, relativeFolders, convertedFiles, true, false, "");

			if (App._g18)
				return;

			TorbeLio.SaveHistoryItem(sourceFolder, targetFolder, _g996.Copyright_LorriVik_g1000, _g996._g1001, _g996._g1002);
		}
		finally
		{
			if (!AppUI._g1598)
				_g1626.Remove();

			App._g18 = false;
		}

		AppUI.MainForm._g691(startTicks, lineCount);
	}

	/// <summary>
	/// Converts each project of a group to its target folder. With a helper class folder set for
	/// the group, the helper classes are gathered over all the projects and written there once.
	/// </summary>
	internal static void _g1241(string groupName, List<string> projectFiles, List<string> convertedFiles, ref string message)
	{
		string helperFolder = JavaTargetOptions.GetHelperClassFolder(groupName);
		int startTicks = Environment.TickCount;
		int totalLineCount = 0;

		if (helperFolder.Length > 0)
			_g758._g769();

		foreach (KeyValuePair<string, string> project in TorbeLio.GetProjectGroup(groupName))
		{
			int lineCount;
			if (!_g1236.ConvertProject(project.Key, project.Value, true, helperFolder, projectFiles, convertedFiles, ref message, out lineCount))
				return;

			totalLineCount += lineCount;
		}

		if (helperFolder.Length > 0)
			_g758._g772(helperFolder);

		AppUI.MainForm._g691(startTicks, totalLineCount);
	}

	/// <summary>
	/// Puts the package statement of the "package name if no namespace" option at the top of a
	/// converted file that has none.
	/// </summary>
	internal static string _g1242(string text)
	{
		foreach (string line in Copyright_LorriVik_g1460._g1469(text))
		{
			if (_g1451.Copyright_LorriVik_g1455(line.TrimStart(), "package "))
				return text;
		}

		return "package " + JavaTargetOptions.PackageNameIfNoNamespace + ";" + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + Copyright_LorriVik_g1460.Copyright_LorriVik_g1465 + text;
	}

	/// <summary>
	/// Checks the paths and converts one project. False when it did not run to the end: a path was
	/// wrong, or the conversion was cancelled.
	/// </summary>
	private static bool ConvertProject(string projectFile, string targetFolder, bool isGroupConversion, string groupHelperFolder, List<string> projectFiles, List<string> convertedFiles, ref string message, out int lineCount)
	{
		lineCount = 0;

		if (projectFile.Length == 0)
		{
			message = "Select the " + TargetLanguage.SourceLanguageName + " project file.";
			AppUI.DisplayToMessageBoxOrConsole(message);
			return false;
		}

		if (!File.Exists(projectFile))
		{
			message = "The file " + projectFile + " could not be found.";
			AppUI.DisplayToMessageBoxOrConsole(message);
			return false;
		}

		string sourceFolder = Path.GetDirectoryName(projectFile);
		if (!_g618.Copyright_LorriVik_g635(targetFolder, sourceFolder))
			return false;

		if (!isGroupConversion)
			_g996._g1004();

		ProjectConverter.Reset();

		try
		{
			ProjectConverter.ConvertProject(sourceFolder, projectFile, targetFolder, out lineCount, AppUI._g1598, projectFiles, convertedFiles, isGroupConversion, groupHelperFolder);
			return !App._g18;
		}
		finally
		{
			App._g18 = false;
		}
	}
}
