/*
 * Converts a C# project, a folder, a single code file or a list of code files into Java files.
 * ConvertProject reads a project file, collects its references and code files, and hands the code
 * files to ConvertFiles. ConvertFiles packs its arguments into a ConversionJob and runs
 * Worker_DoWork on the shared BackgroundWorker, or directly when AppUI._g1598 is set, then waits
 * for it to finish. Worker_DoWork first fixes an output path for every source file, then rereads
 * and rewrites those files on disk pass after pass. App._g18 is checked after each file in every
 * pass, and a true value ends the run early. RunCommandLine picks one of these entry points from
 * the number and kind of its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Security.AccessControl;
using System.Security.Principal;

internal static class ProjectConverter
{
	/// <summary>
	/// Cleared by Reset and read back through StatusMessage.
	/// </summary>
	private static string statusMessage;
	/// <summary>
	/// Built once by the static constructor and shared by every ConvertFiles call in the UI;
	/// ConvertFiles waits until it is no longer busy before it returns.
	/// </summary>
	private static System.ComponentModel.BackgroundWorker worker;
	/// <summary>
	/// Set from the worker's result and rethrown by ConvertFiles on the calling thread. It is
	/// cleared before each run and right after it is taken, so a later run never rethrows an
	/// earlier error.
	/// </summary>
	private static Exception workerError;

	/// <summary>
	/// Carries one ConvertFiles call's inputs into Worker_DoWork through DoWorkEventArgs.Argument,
	/// and carries results back: Worker_DoWork adds to IssueCount and fills ConvertedFiles, which
	/// is the caller's own list.
	/// </summary>
	private class ConversionJob
	{
		public List<string> SourceFiles;
		public string SourceFolder;
		public string TargetFolder;
		/// <summary>
		/// Parallel to SourceFiles by index. It may be null when FlatOutput is true, because
		/// Worker_DoWork does not read it then.
		/// </summary>
		public List<string> RelativeFolders;
		public List<string> ConvertedFiles;
		public bool UseSourceRelativePaths;
		public bool IsGroupConversion;
		public bool FlatOutput;
		public string GroupHelperFolder;
		public int IssueCount;

		public ConversionJob(List<string> sourceFiles, string sourceFolder, string targetFolder, List<string> relativeFolders, List<string> convertedFiles, bool useSourceRelativePaths, bool isGroupConversion, string groupHelperFolder, bool flatOutput)
		{
			SourceFiles = sourceFiles;
			SourceFolder = sourceFolder;
			TargetFolder = targetFolder;
			RelativeFolders = relativeFolders;
			ConvertedFiles = convertedFiles;
			UseSourceRelativePaths = useSourceRelativePaths;
			IsGroupConversion = isGroupConversion;
			GroupHelperFolder = groupHelperFolder;
			FlatOutput = flatOutput;
		}
	}

	/// <summary>
	/// BackgroundWorker raises ProgressChanged and RunWorkerCompleted on the thread that started
	/// the run when that thread has a synchronization context, such as the WinForms UI thread, so
	/// the handlers can touch the main form.
	/// </summary>
	static ProjectConverter()
	{
		worker = new System.ComponentModel.BackgroundWorker();
		worker.WorkerReportsProgress = true;
		worker.WorkerSupportsCancellation = true;
		worker.DoWork += new System.ComponentModel.DoWorkEventHandler(Worker_DoWork);
		worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(Worker_ProgressChanged);
		worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
	}

	/// <summary>
	/// Only the error is kept. e.Error is null after a normal finish, and ConvertFiles reads null
	/// as success.
	/// </summary>
	private static void Worker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
	{
		workerError = e.Error;
	}

	/// <summary>
	/// Clears the status text and the root namespace, along with the state reset by the two calls
	/// below.
	/// </summary>
	internal static void Reset()
	{
		statusMessage = "";
		ProjectSettings.RootNamespace = "";
		_g456._g464();
		Copyright_LorriVik_g1405._g1413();
	}

	internal static string StatusMessage
	{
		get
		{
			return statusMessage;
		}
	}

	/// <summary>
	/// Reads the project text, collects its referenced assemblies and, outside the command line,
	/// lets the user resolve them in a dialog unless _g456._g483 is set. It then extracts the code
	/// files and their relative folders and converts them through ConvertFiles. issueCount stays 0
	/// when no file is converted. Every code file found is appended to projectFiles, even when the
	/// conversion is refused afterwards.
	/// </summary>
	internal static void ConvertProject(string sourceFolder, string projectFile, string targetFolder, out int issueCount, bool commandLine, List<string> projectFiles, List<string> convertedFiles, bool isGroupConversion, string groupHelperFolder)
	{
		issueCount = 0;
		string projectText;
		_g618.Copyright_LorriVik_g620(projectFile, out projectText);
		// Both rewrites happen before any parsing, so every reader below sees the same text:
		// x"</Package> becomes x</Package>, and each backslash followed by a quote becomes a bare
		// quote.
		projectText = projectText.Replace("\"</Package>", "</Package>");
		projectText = projectText.Replace("\\\"", "\"");
		bool isMSBuildProject = _g456._g466(projectText);
		Java_Target.TargetSnippets.Reset();
		string userFile = projectFile + ".user";
		bool userFileExists = System.IO.File.Exists(userFile);
		List<_g1402> references = new List<_g1402>();

		if (isMSBuildProject)
		{
			List<string> referencePaths = new List<string>();

			// The .user file beside the project is optional. If reading its reference paths fails,
			// the failure is reported and conversion goes on without those paths.
			if (userFileExists)
			{
				try
				{
					Copyright_LorriVik_g1405._g1422(userFile, referencePaths);
				}
				catch
				{
					AppUI.DisplayToMessageBoxOrConsole("Error extracting the MSBuild reference path folders for project " + projectFile + ".");
				}
			}

			// Unlike the .user failure above, this failure is reported and then rethrown, which
			// ends the conversion.
			try
			{
				Copyright_LorriVik_g1405.Copyright_LorriVik_g1425(sourceFolder, projectText, references, referencePaths);
			}
			catch (Exception ex)
			{
				AppUI.DisplayToMessageBoxOrConsole("Error extracting the referenced assemblies for project " + projectFile + ".");
				throw ex;
			}
		}
		else
		{
			Copyright_LorriVik_g1405._g1427(sourceFolder, projectText, references);
		}

		// References are resolved only when there are some. Declining the dialog sets App._g18 and
		// returns before anything is written or registered with _g1626, so issueCount is still 0.
		if (references.Count > 0)
		{
			if (commandLine)
			{
				_g456._g484(references);
			}
			else if (!_g456._g483)
			{
				bool proceed = true;
				new frmAssemblyResolution(AppUI.MainForm, sourceFolder, "", references, ref proceed, "html\\hs100.htm");

				if (!proceed)
				{
					App._g18 = true;
					return;
				}
			}
		}

		// Paired with the Remove in the finally block below, under the same condition. Each return
		// after this point passes through that finally.
		if (!AppUI._g1598)
			_g1626.Add();

		// A failure while processing assemblies does not stop the conversion.
		try
		{
			_g456._g457.ProcessAssemblies();
		}
		catch
		{
		}
		try
		{
			// Both folders are stored in shared static state before _g1418 reads the project
			// settings.
			Copyright_LorriVik_g150._g154 = targetFolder;
			Copyright_LorriVik_g150._g153 = sourceFolder;
			Copyright_LorriVik_g1405._g1418(projectText, isMSBuildProject);
			// The project reader reads the root namespace only in the old format's attribute form
			// (RootNamespace = "Name"); it is cleared again after the conversion.
			int rootNamespaceIndex = isMSBuildProject ? -1 : projectText.IndexOf("RootNamespace");
			if (rootNamespaceIndex > -1)
				ProjectSettings.RootNamespace = CSharpConverter.SystemReferencer.getSystemReference(projectText, "RootNamespace", rootNamespaceIndex);
			List<string> codeFiles = new List<string>();
			List<string> relativeFolders = new List<string>();

			// For MSBuild projects the extracted files are checked against the target folder
			// first. A false result ends the conversion with no history entry saved.
			if (isMSBuildProject)
			{
				Copyright_LorriVik_g1405._g1424(ref projectText, sourceFolder, codeFiles, relativeFolders);

				if (!Copyright_LorriVik_g1405._g1423(targetFolder, codeFiles, relativeFolders))
					return;
			}
			else
			{
				Copyright_LorriVik_g1405._g1426(ref projectText, sourceFolder, codeFiles, relativeFolders);
			}

			// Files are appended, not replaced, so a caller that passes the same list for several
			// projects collects all of their files.
			for (int index = 0; index < codeFiles.Count; index++)
				projectFiles.Add(codeFiles[index]);

			// Snapshots of three counters of _g996. The history entry records only their growth
			// during this project: 40 before and 52 after records 12.
			int firstCountBefore = _g996.Copyright_LorriVik_g1000;
			int secondCountBefore = _g996._g1001;
			int thirdCountBefore = _g996._g1002;

			if (codeFiles.Count > 0)
			{
				// A refusal stops the conversion as a declined reference dialog does, so that no
				// success is reported.
				if (App._g13 && !App._g26(codeFiles, _g1234.Projects))
				{
					App._g18 = true;
					return;
				}

				// The project's own relative folders are used, with no source-relative paths and
				// no flat output.
				ConvertFiles(codeFiles, sourceFolder, targetFolder, out issueCount, relativeFolders, convertedFiles, false, isGroupConversion, groupHelperFolder, false);

				// A run stopped partway through saves no history entry.
				if (App._g18)
					return;
			}
			else
			{
				// No files were parsed. The history entry below is still saved.
				AppUI.DisplayToMessageBoxOrConsole("The .cs code files could not be parsed from the project file (" + Path.GetFileName(projectFile) + "). Contact Sample Tools Inc. (support@converter-vendor.example)");
			}

			TorbeLio.SaveHistoryItem(projectFile, targetFolder, _g996.Copyright_LorriVik_g1000 - firstCountBefore, _g996._g1001 - secondCountBefore, _g996._g1002 - thirdCountBefore);
		}
		finally
		{
			// Cleared on every exit, including exceptions, so a later project does not inherit
			// this root namespace.
			ProjectSettings.RootNamespace = "";
			if (!AppUI._g1598)
				_g1626.Remove();
		}
	}

	/// <summary>
	/// Handles three kinds of report. An int user state is the count of output files left, sent
	/// with percentage -1. A string with -1 is a pass heading. Anything else is a file path, with
	/// its 1-based number in ProgressPercentage. The int test has to come first, because the count
	/// report also uses -1 and its user state cannot be cast to string.
	/// </summary>
	private static void Worker_ProgressChanged(Object sender, ProgressChangedEventArgs e)
	{
		if (e.UserState is int)
		{
			AppUI.MainForm._g701((int)e.UserState);
		}
		else if (e.ProgressPercentage == -1)
		{
			AppUI.MainForm._g702((string)e.UserState);
		}
		else
		{
			AppUI.MainForm._g703((string)e.UserState, e.ProgressPercentage);
		}
	}

	private static void Worker_DoWork(Object sender, DoWorkEventArgs e)
	{
		ProjectConverter.ConversionJob job = e.Argument as ProjectConverter.ConversionJob;
		List<string> outputFiles = new List<string>();
		Dictionary<string, int> nameCounts = new Dictionary<string, int>();

		for (int index = 0; index < job.SourceFiles.Count; index++)
		{
			string fileName = Path.GetFileName(job.SourceFiles[index]);
			// Each source name must end in a three-character suffix such as .cs. Those last three
			// characters are replaced, so Foo.cs gives Foo.java.
			string javaFileName = fileName.Substring(0, fileName.Length - ".cs".Length) + ".java";
			string relativeFolder = job.FlatOutput ? null : job.RelativeFolders[index];
			string outputFile = "";

			if (relativeFolder == null || relativeFolder.Length == 0)
			{
				if (job.UseSourceRelativePaths)
				{
					// The returned path still ends with the source name, so its last three
					// characters are replaced the same way.
					outputFile = Copyright_LorriVik_g1460._g1497(job.SourceFiles[index], job.SourceFolder, job.TargetFolder, false, true, true);

					outputFile = outputFile.Substring(0, outputFile.Length - ".cs".Length) + ".java";
				}
				else if (job.FlatOutput)
				{
					if (nameCounts.ContainsKey(fileName))
					{
						int count = nameCounts[fileName] + 1;
						javaFileName = javaFileName.Substring(0, javaFileName.Length - ".java".Length) + count.ToString() + ".java";
						nameCounts[fileName] = count;
					}
					else
					{
						nameCounts.Add(fileName, 0);
					}

					outputFile = job.TargetFolder + Path.DirectorySeparatorChar + javaFileName;
				}
				else
				{
					outputFile = job.TargetFolder + Path.DirectorySeparatorChar + javaFileName;
				}
			}
			else
			{
				// A non-empty relative folder is created under the target folder as needed.
				// CreateDirectory also creates any missing parent folders.
				string outputFolder = job.TargetFolder + Path.DirectorySeparatorChar + relativeFolder;

				if (!Directory.Exists(outputFolder))
					Directory.CreateDirectory(outputFolder);

				outputFile = outputFolder + Path.DirectorySeparatorChar + javaFileName;
			}

			// outputFiles stays aligned with SourceFiles by index until the collection step below
			// removes entries.
			outputFiles.Add(outputFile);
		}

		if (AppUI._g1598)
			Console.WriteLine("First pass...");
		else
			worker.ReportProgress(-1, "First pass:");

		for (int index = 0; index < job.SourceFiles.Count; index++)
		{
			if (!AppUI._g1598)
				worker.ReportProgress(index + 1, job.SourceFiles[index]);

			string sourceText;
			System.Text.Encoding encoding;
			// The source encoding is kept and used to write the output file in the same encoding.
			_g618.Copyright_LorriVik_g620(job.SourceFiles[index], out sourceText, out encoding);
			string fileName = Path.GetFileName(job.SourceFiles[index]);
			int fileIssueCount;
			string convertedText = _g208._g211(sourceText, out fileIssueCount, false, false, false, fileName);
			// Only this pass contributes to IssueCount.
			job.IssueCount += fileIssueCount;

			// The flag is checked before writing, so a stopped run leaves this file unwritten
			// while earlier outputs stay on disk.
			if (App._g18)
				return;

			_g618._g621(outputFiles[index], convertedText, encoding);
		}

		if (AppUI._g1598)
			Console.WriteLine("Second pass...");
		else
			worker.ReportProgress(-1, "Second pass:");

		// Reads each written file back as lines. Nothing is written in this pass or the next
		// three.
		for (int index = 0; index < outputFiles.Count; index++)
		{
			if (!AppUI._g1598)
				worker.ReportProgress(index + 1, outputFiles[index]);

			string text;
			_g618.Copyright_LorriVik_g620(outputFiles[index], out text);
			string fileName = Path.GetFileName(outputFiles[index]);
			List<string> lines = new List<string>();
			lines.AddRange(Copyright_LorriVik_g1460._g1469(text));
			_g287._g307(lines, Copyright_LorriVik_g1235.TypesIndexersAndAssemblyBaseClassMembers, false, fileName);

			if (App._g18)
				return;
		}

		if (AppUI._g1598)
			Console.WriteLine("Third pass...");
		else
			worker.ReportProgress(-1, "Third pass:");

		for (int index = 0; index < outputFiles.Count; index++)
		{
			if (!AppUI._g1598)
				worker.ReportProgress(index + 1, outputFiles[index]);

			string text;
			_g618.Copyright_LorriVik_g620(outputFiles[index], out text);
			string fileName = Path.GetFileName(outputFiles[index]);
			List<string> lines = new List<string>();
			lines.AddRange(Copyright_LorriVik_g1460._g1469(text));
			_g287._g307(lines, Copyright_LorriVik_g1235.BaseClasses, false, fileName);

			if (App._g18)
				return;
		}

		if (AppUI._g1598)
			Console.WriteLine("Fourth pass...");
		else
			worker.ReportProgress(-1, "Fourth pass:");

		for (int index = 0; index < outputFiles.Count; index++)
		{
			if (!AppUI._g1598)
				worker.ReportProgress(index + 1, outputFiles[index]);

			string text;
			_g618.Copyright_LorriVik_g620(outputFiles[index], out text);
			string fileName = Path.GetFileName(outputFiles[index]);
			List<string> lines = new List<string>();
			lines.AddRange(Copyright_LorriVik_g1460._g1469(text));
			_g287._g307(lines, Copyright_LorriVik_g1235.Members, false, fileName);

			if (App._g18)
				return;
		}

		if (AppUI._g1598)
			Console.WriteLine("Fifth pass...");
		else
			worker.ReportProgress(-1, "Fifth pass:");

		for (int index = 0; index < outputFiles.Count; index++)
		{
			if (!AppUI._g1598)
				worker.ReportProgress(index + 1, outputFiles[index]);

			string text;
			_g618.Copyright_LorriVik_g620(outputFiles[index], out text);
			string fileName = Path.GetFileName(outputFiles[index]);
			List<string> lines = new List<string>();
			lines.AddRange(Copyright_LorriVik_g1460._g1469(text));
			_g287._g307(lines, Copyright_LorriVik_g1235.UserBaseClassMembers, false, fileName);

			if (App._g18)
				return;
		}

		// Each output file is offered to _g208._g218 together with one shared dictionary. When it
		// marks a file for removal, the entry is dropped and index steps back, so the file that
		// moves into this slot is not skipped. Removing index 2 of 5 moves the old index 3 to
		// index 2, and the loop visits it next. No progress is reported during this step.
		Dictionary<string, _g436> collected = new Dictionary<string, _g436>();
		bool anyCollected = false;

		for (int index = 0; index < outputFiles.Count; index++)
		{
			string text;
			System.Text.Encoding encoding;
			_g618.Copyright_LorriVik_g620(outputFiles[index], out text, out encoding);
			bool fileCollected = false;
			bool removeFile = false;
			_g208._g218(text, outputFiles[index], collected, encoding, out fileCollected, out removeFile);

			if (App._g18)
				return;

			if (fileCollected)
				anyCollected = true;

			if (removeFile)
			{
				outputFiles.RemoveAt(index);
				index--;
			}
		}

		// The collected entries are handed on only if at least one file contributed, and the
		// dictionary is emptied afterwards.
		if (anyCollected)
			_g456._g481(collected, outputFiles);

		collected.Clear();

		// Sends the number of files left after removals as an int user state, which
		// Worker_ProgressChanged routes to _g701.
		if (!AppUI._g1598)
			worker.ReportProgress(-1, outputFiles.Count);

		// Skipped only for a group conversion that names a helper folder. GroupHelperFolder must
		// be non-null whenever IsGroupConversion is true, because Length is read then. The same
		// condition guards the helper output after the sixth pass.
		if (!job.IsGroupConversion || job.GroupHelperFolder.Length <= 0)
			_g758._g769();

		if (AppUI._g1598)
			Console.WriteLine("Sixth pass...");
		else
			worker.ReportProgress(-1, "Sixth pass:");

		for (int index = 0; index < outputFiles.Count; index++)
		{
			if (!AppUI._g1598)
				worker.ReportProgress(index + 1, outputFiles[index]);

			string text;
			System.Text.Encoding encoding;
			_g618.Copyright_LorriVik_g620(outputFiles[index], out text, out encoding);
			string fileName = Path.GetFileName(outputFiles[index]);
			string convertedText = _g1843._g1847(text, false, false, null, false, fileName);

			if (App._g18)
				return;

			_g618._g621(outputFiles[index], convertedText, encoding);
		}

		if (!job.IsGroupConversion || job.GroupHelperFolder.Length <= 0)
		{
			string helperFolder;

			// With a helper package name set, the helper folder is that package's relative path
			// under the target folder. Otherwise it is the target folder itself.
			if (JavaTargetHelperClasses.HelperClassPackageName.Length > 0)
				helperFolder = job.TargetFolder + Path.DirectorySeparatorChar + JavaTargetHelperClasses.HelperClassRelativePath;
			else
				helperFolder = job.TargetFolder;

			_g758._g772(helperFolder);
		}

		if (AppUI._g1598)
			Console.WriteLine("Seventh pass...");
		else
			worker.ReportProgress(-1, "Seventh pass:");

		for (int index = 0; index < outputFiles.Count; index++)
		{
			if (!AppUI._g1598)
				worker.ReportProgress(index + 1, outputFiles[index]);

			string text;
			System.Text.Encoding encoding;
			_g618.Copyright_LorriVik_g620(outputFiles[index], out text, out encoding);
			string fileName = Path.GetFileName(outputFiles[index]);
			text = _g1843._g1848(text, fileName);
			text = _g1843._g1849(text, fileName);

			if (App._g18)
				return;

			// Leading line breaks are trimmed. Every file that reaches this point is added to
			// ConvertedFiles.
			_g618._g621(outputFiles[index], text.TrimStart('\n', '\r'), encoding);
			job.ConvertedFiles.Add(outputFiles[index]);
		}

		// Runs only when PackageNameIfNoNamespace is set. ConvertedFiles is cleared first and
		// refilled, so no file is listed twice.
		if (JavaTargetOptions.PackageNameIfNoNamespace.Length > 0)
		{
			job.ConvertedFiles.Clear();

			if (AppUI._g1598)
				Console.WriteLine("Eighth pass...");
			else
				worker.ReportProgress(-1, "Eighth pass:");

			for (int index = 0; index < outputFiles.Count; index++)
			{
				if (!AppUI._g1598)
					worker.ReportProgress(index + 1, outputFiles[index]);

				string text;
				System.Text.Encoding encoding;
				_g618.Copyright_LorriVik_g620(outputFiles[index], out text, out encoding);
				text = _g1236._g1242(text);

				if (App._g18)
					return;

				_g618._g621(outputFiles[index], text.TrimStart('\n', '\r'), encoding);
				job.ConvertedFiles.Add(outputFiles[index]);
			}
		}

		// Each file is read and then deleted, and SplitIntoFiles writes the pieces. The original
		// is written back only when keepFile is true. Afterwards ConvertedFiles lists only the
		// files in packageFiles, not any kept originals.
		if (JavaTargetOptions._g889)
		{
			job.ConvertedFiles.Clear();
			List<string> packageFiles = new List<string>();

			if (AppUI._g1598)
				Console.WriteLine("Ninth pass...");
			else
				worker.ReportProgress(-1, "Ninth pass:");

			for (int index = 0; index < outputFiles.Count; index++)
			{
				if (!AppUI._g1598)
					worker.ReportProgress(index + 1, outputFiles[index]);

				string text;
				System.Text.Encoding encoding;
				_g618.Copyright_LorriVik_g620(outputFiles[index], out text, out encoding);
				string folder = Path.GetDirectoryName(outputFiles[index]);
				File.Delete(outputFiles[index]);
				bool keepFile;
				Java_Target.TargetSnippets.SplitIntoFiles(text, folder, job.TargetFolder, packageFiles, encoding, out keepFile);

				if (App._g18)
					return;

				if (keepFile)
					_g618._g621(outputFiles[index], text, encoding);
			}

			foreach (string packageFile in packageFiles)
				job.ConvertedFiles.Add(packageFile);

			if (JavaTargetOptions.BaseOutputFolderStructureOnPackageStructureKey)
				_g618._g627(job.TargetFolder);
		}
	}

	/// <summary>
	/// App._g17 is true for the whole call and is reset in finally, even when the run throws. In
	/// the UI the worker is started and AppUI.DoEvents is pumped until IsBusy clears. The call
	/// therefore stays synchronous for its caller while the form still processes messages and
	/// progress reports. issueCount is also filled when App._g18 stopped the run early, and then
	/// covers only the files converted so far.
	/// </summary>
	internal static void ConvertFiles(List<string> sourceFiles, string sourceFolder, string targetFolder, out int issueCount, List<string> relativeFolders, List<string> convertedFiles, bool useSourceRelativePaths, bool isGroupConversion, string groupHelperFolder, bool flatOutput = false)
	{
		App._g17 = true;

		try
		{
			issueCount = 0;

			if (!AppUI._g1598)
				AppUI.MainForm._g699(sourceFiles.Count);

			ConversionJob job = new ConversionJob(sourceFiles, sourceFolder, targetFolder, relativeFolders, convertedFiles, useSourceRelativePaths, isGroupConversion, groupHelperFolder, flatOutput);

			if (AppUI._g1598)
			{
				// In console mode the work runs on this thread, so its exceptions propagate
				// directly.
				Worker_DoWork(null, new DoWorkEventArgs(job));
			}
			else
			{
				workerError = null;
				worker.RunWorkerAsync(job);

				while (worker.IsBusy)
					AppUI.DoEvents();

				if (workerError != null)
				{
					Exception error = workerError;
					workerError = null;
					throw error;
				}
			}

			issueCount = job.IssueCount;
		}
		finally
		{
			App._g17 = false;

			if (!AppUI._g1598)
				AppUI.MainForm.Copyright_LorriVik_g700();
		}
	}

	/// <summary>
	/// hasExtraArgument leaves the last argument out of the count, so three arguments plus the flag
	/// count as two. With two, the first argument is tried as a .csproj project, then as an
	/// existing folder, then as an existing file. With one, it is a .csproj path or a project group
	/// name. Any other count does nothing.
	/// </summary>
	internal static void RunCommandLine(string[] args, List<string> projectFiles, List<string> convertedFiles, bool hasExtraArgument)
	{
		int argumentCount;

		if (hasExtraArgument)
			argumentCount = args.Length - 1;
		else
			argumentCount = args.Length;

		if (argumentCount == 2)
		{
			if (Copyright_LorriVik_g1460._g1473(args[0].Trim(), ".csproj", false, false))
			{
				string sourcePath = Path.GetFullPath(args[0].Trim());
				string targetPath = Path.GetFullPath(args[1].Trim());

				AppUI.MainForm._g696 = sourcePath;
				AppUI.MainForm._g698 = targetPath;

				string message = "";
				_g1236._g1239(sourcePath, targetPath, false, "", projectFiles, convertedFiles, ref message);
			}
			else if (System.IO.Directory.Exists(args[0].Trim()))
			{
				string sourcePath = Path.GetFullPath(args[0].Trim());
				string targetPath = Path.GetFullPath(args[1].Trim());

				AppUI.MainForm._g697 = sourcePath;
				AppUI.MainForm._g698 = targetPath;

				string message = "";
				_g1236.Copyright_LorriVik_g1240(sourcePath, targetPath, projectFiles, convertedFiles, ref message);
			}
			else if (System.IO.File.Exists(args[0].Trim()))
			{
				string inputFile = Path.GetFullPath(args[0].Trim());
				string sourceFile;
				string targetFile;
				string fileText;

				if (Copyright_LorriVik_g1460._g1473(inputFile, App._g38, false, false))
				{
					sourceFile = Path.GetFullPath(args[0].Trim());
					targetFile = Path.GetFullPath(args[1].Trim());

					Copyright_LorriVik_g150._g152 = Path.GetDirectoryName(sourceFile);

					_g618.Copyright_LorriVik_g620(sourceFile, out fileText);
					AppUI.MainForm._g704 = fileText;

					_g1236._g1238(sourceFile, false);
					_g618._g628(targetFile, AppUI.MainForm.Copyright_LorriVik_g705);
				}
				else
				{
					// Any other file is read as a list of paths, one per line. Trailing carriage
					// returns are trimmed, repeated lines are skipped, and missing files are
					// reported and left out.
					_g618.Copyright_LorriVik_g620(inputFile, out fileText);

					List<string> listedFiles = new List<string>();
					listedFiles.AddRange(Copyright_LorriVik_g1460._g1469(fileText));

					List<string> filesToConvert = new List<string>();

					for (int index = 0; index < listedFiles.Count; index++)
					{
						string listedFile = listedFiles[index].TrimEnd('\r');

						// The empty piece after a final newline is no file.
						if (listedFile.Length > 0 && !filesToConvert.Contains(listedFile))
						{
							listedFile = Path.GetFullPath(listedFile);

							if (System.IO.File.Exists(listedFile))
								filesToConvert.Add(listedFile);
							else
								Console.WriteLine("The file " + listedFile + " does not exist - omitting from conversion.");
						}
					}

					string targetFolder = Path.GetFullPath(args[1].Trim());

					// If the target folder check fails, the run ends without a message here.
					if (!_g618.Copyright_LorriVik_g635(targetFolder, ""))
						return;

					try
					{
						int startTicks = Environment.TickCount;
						_g996._g1004();
						Java_Target.TargetSnippets.Reset();

						if (App._g13 && !App._g26(filesToConvert, _g1234.Folders))
							return;

						int issueCount;
						// No relative folders are passed, and output is flat, so repeated names
						// get numbered.
						ConvertFiles(filesToConvert, "", targetFolder, out issueCount, null, convertedFiles, false, false, "", true);

						if (App._g18)
						{
							Console.WriteLine("The command line conversion was cancelled.");
							return;
						}

						AppUI.MainForm._g691(startTicks, issueCount);

						if (issueCount > 0)
						{
							Console.WriteLine(_g996._g1019);
							AppUI._g1599();
						}
					}
					finally
					{
						// Cleared on every exit, so a cancellation does not carry into a later
						// run.
						App._g18 = false;
					}
				}
			}
		}
		else if (argumentCount == 1)
		{
			string argument = args[0].Trim();

			if (_g1451._g1456(argument, ".csproj"))
			{
				AppUI.MainForm._g696 = Path.GetFullPath(argument);
				// With _g1598 false, ConvertFiles and Worker_DoWork later take the worker and
				// progress-report paths instead of the console ones.
				AppUI._g1598 = false;
			}
			else
			{
				string projectGroup = argument;

				if (TorbeLio.ProjectGroupExists(projectGroup))
				{
					string message = "";
					_g1236._g1241(projectGroup, projectFiles, convertedFiles, ref message);
				}
				else
				{
					AppUI.DisplayToMessageBoxOrConsole("The project group specified does not exist.");
				}
			}
		}
	}
}
