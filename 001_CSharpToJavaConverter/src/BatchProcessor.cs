/*
 * Converts a C# project or a folder of .cs files into Java files through a fixed series of passes
 * over the output files. ConvertProject and ConvertFolder gather the code files and set the shared
 * paths, then call RunConversion. RunConversion runs Worker_DoWork either directly in console mode
 * or on one static BackgroundWorker whose progress events drive the static progressForm. The first
 * pass writes converted text to each target file, and every later pass reads those files back, so
 * the passes must run in their listed order. The worker, progress form, captured error and log
 * text are static, so only one batch can run at a time.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

static class BatchProcessor
{
	/// <summary>
	/// Cleared by Reset and returned unchanged by LogText.
	/// </summary>
	private static string logText;
	private static BackgroundWorker worker;
	private static ProgressForm progressForm;
	/// <summary>
	/// Set by Worker_RunWorkerCompleted so that RunConversion can rethrow a failure from the
	/// background thread on the calling thread.
	/// </summary>
	private static Exception workerError;
	/// <summary>
	/// Carries one batch's inputs into Worker_DoWork and carries the counted lines back out.
	/// SourceFiles and SubFolders are matched by index, and ConvertedFiles is the caller's list,
	/// which the worker fills.
	/// </summary>
	private class BatchArguments
	{
		public List<string> SourceFiles;
		public string SourceFolder;
		public string TargetFolder;
		public List<string> SubFolders;
		public List<string> ConvertedFiles;
		public bool KeepFolderStructure;
		public int LineCount;
		public BatchArguments(List<string> sourceFiles, string sourceFolder, string targetFolder, List<string> subFolders, List<string> convertedFiles, bool keepFolderStructure)
		{
			SourceFiles = sourceFiles;
			SourceFolder = sourceFolder;
			TargetFolder = targetFolder;
			SubFolders = subFolders;
			ConvertedFiles = convertedFiles;
			KeepFolderStructure = keepFolderStructure;
		}
	}

	/// <summary>
	/// Creates the single shared worker. It reports progress so the passes can update the form, and
	/// its completion handler records any exception the work threw.
	/// </summary>
	static BatchProcessor()
	{
		worker = new BackgroundWorker();
		worker.WorkerReportsProgress = true;
		worker.WorkerSupportsCancellation = true;
		worker.DoWork += Worker_DoWork;
		worker.ProgressChanged += Worker_ProgressChanged;
		worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
	}

	private static void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		workerError = e.Error;
	}

	/// <summary>
	/// Clears the log text and the state held by the type registry and project file before a new
	/// batch.
	/// </summary>
	internal static void Reset()
	{
		logText = "";
		TypeRegistry.Reset();
		ProjectFile.Reset();
	}

	internal static string LogText
	{
		get
		{
			return logText;
		}
	}

	/// <summary>
	/// Reads the project file, checks its assembly references, lists its code files and runs the
	/// conversion. lineCount stays 0 if the user declines or if no files are converted. Each code
	/// file found is also appended to projectCodeFiles for the caller.
	/// </summary>
	internal static void ConvertProject(string sourceFolder, string projectFile, string targetFolder, ProgressForm progress, out int lineCount, bool writeToConsole, List<string> projectCodeFiles, List<string> convertedFiles)
	{
		lineCount = 0;

		string projectText;

		FileHelper.ReadFile(projectFile, out projectText);
		// Removes a quote that comes right before </Package> and turns each \" into a plain quote,
		// so the parsers below see the corrected text.
		projectText = projectText.Replace("\"</Package>", "</Package>");

		projectText = projectText.Replace("\\\"", "\"");

		// This check chooses between the MSBuild and the legacy ways of reading references and
		// code files.
		bool isMsBuildProject = ProjectHelper.IsMsBuildProject(projectText);

		ImportDirectives.Reset();

		// The reference-path folders come from the project file's path with ".user" added, and
		// they are read only when that file exists.
		string userFile = projectFile + ".user";
		bool userFileExists = File.Exists(userFile);

		List<AssemblyReference> references = new List<AssemblyReference>();

		if (isMsBuildProject)
		{
			List<string> referencePaths = new List<string>();

			if (userFileExists)
			{
				try
				{
					// Failing to read the reference paths only shows a message. Extraction still
					// goes on with an empty path list.
					ProjectFile.ReadReferencePaths(userFile, referencePaths);
				}
				catch
				{
					Globals.ShowMessage("Error extracting the MSBuild reference path folders for project " + projectFile + ".");
				}
			}

			try
			{
				ProjectFile.ExtractReferences(sourceFolder, projectText, references, referencePaths);
			}
			catch (Exception ex)
			{
				Globals.ShowMessage("Error extracting the referenced assemblies for project " + projectFile + ".");
				throw ex;
			}
		}
		else
		{
			ProjectFile.ExtractLegacyReferences(sourceFolder, projectText, references);
		}

		// Any extracted references are shown to the user: written to the console in console mode,
		// or listed in a dialog unless that is turned off.
		if (references.Count > 0)
		{
			if (writeToConsole)
			{
				try
				{
					ProjectHelper.WriteUnresolvedReferences(references);
				}
				catch
				{
					Console.WriteLine("Error displaying assembly resolution failure messages to console.");
				}
			}
			else if (!ProjectHelper.SuppressUnresolvedReferences)
			{
				bool continueConversion = true;

				// The dialog can set continueConversion to false through the ref argument. The
				// method then marks the run as cancelled and returns before the wait cursor or any
				// conversion.
				new MessagesForm(Globals.MainWindow, sourceFolder, "", references, ref continueConversion, "html\\hs100.htm");

				if (!continueConversion)
				{
					Globals.Cancelled = true;
					return;
				}
			}
		}

		if (!Globals.IsConsoleMode)
		{
			WaitCursor.Add();
		}

		// Errors from clearing the registry are ignored so that the conversion can still start.
		try
		{
			TypeRegistry.Instance.ClearTypes();
			TypeRegistry.Instance.ClearMembers();
		}
		catch
		{
		}

		try
		{
			ConversionPaths.TargetFolder = targetFolder;
			ConversionPaths.SourceFolder = sourceFolder;

			ProjectFile.LoadSettings(projectText, isMsBuildProject);

			List<string> codeFiles = new List<string>();
			List<string> subFolders = new List<string>();

			if (isMsBuildProject)
			{
				ProjectFile.ExtractCodeFiles(ref projectText, sourceFolder, codeFiles, subFolders);

				// If the target files are not confirmed, the method returns here; the finally
				// block still removes the wait cursor.
				if (!ProjectFile.ConfirmTargetFiles(targetFolder, codeFiles, subFolders))
				{
					return;
				}
			}
			else
			{
				ProjectFile.ExtractLegacyCodeFiles(ref projectText, sourceFolder, codeFiles, subFolders);
			}

			int k;

			for (k = 0; k < codeFiles.Count; k++)
			{
				projectCodeFiles.Add(codeFiles[k]);
			}

			// Takes the global statistics before the run so the history item records only this
			// project's share. For example, if 1000 lines were counted before and 1250 after, 250
			// is saved.
			int linesBefore = ConversionStatistics.LineCount;
			int toDosBefore = ConversionStatistics.ToDoCount;
			int warningsBefore = ConversionStatistics.WarningCount;

			if (codeFiles.Count > 0)
			{
				RunConversion(codeFiles, sourceFolder, targetFolder, out lineCount, subFolders, progress, convertedFiles, false);
			}
			else
			{
				Globals.ShowMessage("The .cs code files could not be parsed from the project file (" + Path.GetFileName(projectFile) + "). Contact Vendorco Ltd. (support@vendorco.example)");
			}

			TorbeLio.SaveHistoryItem(projectFile, targetFolder, ConversionStatistics.LineCount - linesBefore, ConversionStatistics.ToDoCount - toDosBefore, ConversionStatistics.WarningCount - warningsBefore);
		}
		finally
		{
			if (!Globals.IsConsoleMode)
			{
				WaitCursor.Remove();
			}
		}
	}

	/// <summary>
	/// Converts every .cs file found under sourceFolder and keeps the source folder layout under
	/// targetFolder. Unlike ConvertProject, it saves the statistics totals to history rather than
	/// the difference for this run.
	/// </summary>
	internal static void ConvertFolder(string sourceFolder, string targetFolder, ProgressForm progress, out int lineCount, List<string> sourceFiles, List<string> convertedFiles)
	{
		lineCount = 0;
		ImportDirectives.Reset();

		if (!Globals.IsConsoleMode)
		{
			WaitCursor.Add();
		}

		try
		{
			ConversionPaths.TargetFolder = targetFolder;
			ConversionPaths.SourceFolder = sourceFolder;

			FileHelper.PrepareTargetFolder(sourceFolder, targetFolder, sourceFolder, targetFolder);

			List<string> codeFiles = new List<string>();
			List<string> subFolders = new List<string>();

			FileHelper.FindFiles(sourceFolder, "*.cs", codeFiles);

			// Adds one null subfolder for each code file so the lists line up by index. A null
			// entry makes Worker_DoWork use the folder-structure or flat target path.
			subFolders.AddRange(new string[codeFiles.Count]);

			for (int k = 0; k < codeFiles.Count; k++)
			{
				sourceFiles.Add(codeFiles[k]);

				FileLocator.GetTargetPath(codeFiles[k], sourceFolder, targetFolder, false, true, true);
			}

			if (codeFiles.Count > 0)
			{
				RunConversion(codeFiles, sourceFolder, targetFolder, out lineCount, subFolders, progress, convertedFiles, true);
			}
			else
			{
				Globals.ShowMessage("No .cs code files could not be found in the folder specified.");
			}

			TorbeLio.SaveHistoryItem(sourceFolder, targetFolder, ConversionStatistics.LineCount, ConversionStatistics.ToDoCount, ConversionStatistics.WarningCount);
		}
		finally
		{
			if (!Globals.IsConsoleMode)
			{
				WaitCursor.Remove();
			}
		}
	}

	/// <summary>
	/// Turns ReportProgress calls into form updates. An int state is checked first, so
	/// ReportProgress(-1, 12) sets the file count to 12. A percentage of -1 with a string sets the
	/// pass label, and any other call shows that file name with its 1-based index.
	/// </summary>
	private static void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
	{
		if (progressForm == null)
		{
			return;
		}

		if (e.UserState is int)
		{
			progressForm.SetFileCount((int)e.UserState);
		}
		else if (e.ProgressPercentage == -1)
		{
			progressForm.SetPass((string)e.UserState);
		}
		else
		{
			progressForm.SetFile((string)e.UserState, e.ProgressPercentage);
		}
	}

	/// <summary>
	/// Runs the passes. The first pass converts each source file into its .java target. Four
	/// collection passes then record types, base classes and members across all files. A
	/// constructor pass follows. The sixth pass resolves references and helper classes are written
	/// out. The seventh pass adds imports. Optional package and split passes come next, and the
	/// last pass formats the output. The run stops at the first point where Globals.Cancelled is
	/// set.
	/// </summary>
	private static void Worker_DoWork(object sender, DoWorkEventArgs e)
	{
		var args = e.Argument as BatchArguments;
		List<string> targetFiles = new List<string>();

		for (int k = 0; k < args.SourceFiles.Count; k++)
		{
			string sourceName = Path.GetFileName(args.SourceFiles[k]);
			// Drops the three-character ".cs" ending and adds ".java", so "Form1.cs" becomes
			// "Form1.java".
			string javaName = sourceName.Substring(0, (sourceName.Length - 3)) + ".java";

			string subFolder = args.SubFolders[k];
			string targetPath = "";

			if ((subFolder == null || subFolder.Length == 0))
			{
				if (args.KeepFolderStructure)
				{
					targetPath = FileLocator.GetTargetPath(args.SourceFiles[k], args.SourceFolder, args.TargetFolder, false, true, true);
					// The path from GetTargetPath still ends in ".cs", so the same three
					// characters are swapped for ".java".
					targetPath = targetPath.Substring(0, (targetPath.Length - 3)) + ".java";
				}
				else
				{
					targetPath = args.TargetFolder + "\\" + javaName;
				}
			}
			else
			{
				// A named subfolder puts the file under targetFolder\subFolder, and that folder is
				// created if it is missing.
				string subFolderPath = args.TargetFolder + "\\" + subFolder;

				if (!Directory.Exists(subFolderPath))
				{
					Directory.CreateDirectory(subFolderPath);
				}

				targetPath = subFolderPath + "\\" + javaName;
			}

			targetFiles.Add(targetPath);
		}

		if (Globals.IsConsoleMode)
		{
			Console.WriteLine("First pass...");
		}
		else
		{
			worker.ReportProgress(-1, "First pass:");
		}

		int i;

		string firstPassCode;
		Encoding firstPassEncoding;
		int firstPassLines;
		string firstPassName;
		string firstPassResult;

		for (i = 0; i < args.SourceFiles.Count; i++)
		{
			if (!Globals.IsConsoleMode)
			{
				worker.ReportProgress(i + 1, args.SourceFiles[i]);
			}

			// The encoding of each source file is kept and used again when its converted text is
			// written out.
			FileHelper.ReadFile(args.SourceFiles[i], out firstPassCode, out firstPassEncoding);

			firstPassName = Path.GetFileName(args.SourceFiles[i]);
			firstPassResult = CodeConverter.Convert(firstPassCode, out firstPassLines, false, false, false, firstPassName);

			args.LineCount += firstPassLines;

			// Cancellation is checked before the write, so the file being worked on when the user
			// cancels is not written.
			if (Globals.Cancelled)
			{
				return;
			}

			FileHelper.WriteFile(targetFiles[i], firstPassResult, firstPassEncoding);
		}

		if (Globals.IsConsoleMode)
		{
			Console.WriteLine("Second pass...");
		}
		else
		{
			worker.ReportProgress(-1, "Second pass:");
		}

		int j;

		string secondPassCode;
		string secondPassName;
		List<string> secondPassLines;

		for (j = 0; j < targetFiles.Count; j++)
		{
			if (!Globals.IsConsoleMode)
			{
				worker.ReportProgress(j + 1, targetFiles[j]);
			}

			FileHelper.ReadFile(targetFiles[j], out secondPassCode);

			secondPassName = Path.GetFileName(targetFiles[j]);
			secondPassLines = new List<string>();
			secondPassLines.AddRange(FileLocator.SplitLines(secondPassCode));

			// Each collection pass reads every target file before the next kind of collection
			// starts. Later kinds can therefore use what earlier ones recorded from any file.
			TypeCollector.Collect(secondPassLines, CollectionPass.TypesIndexersAndAssemblyBaseClassMembers, false, secondPassName);

			if (Globals.Cancelled)
			{
				return;
			}
		}

		if (Globals.IsConsoleMode)
		{
			Console.WriteLine("Third pass...");
		}
		else
		{
			worker.ReportProgress(-1, "Third pass:");
		}

		int k2;

		string thirdPassCode;
		string thirdPassName;
		List<string> thirdPassLines;

		for (k2 = 0; k2 < targetFiles.Count; k2++)
		{
			if (!Globals.IsConsoleMode)
			{
				worker.ReportProgress(k2 + 1, targetFiles[k2]);
			}

			FileHelper.ReadFile(targetFiles[k2], out thirdPassCode);

			thirdPassName = Path.GetFileName(targetFiles[k2]);
			thirdPassLines = new List<string>();
			thirdPassLines.AddRange(FileLocator.SplitLines(thirdPassCode));

			TypeCollector.Collect(thirdPassLines, CollectionPass.BaseClasses, false, thirdPassName);

			if (Globals.Cancelled)
			{
				return;
			}
		}

		if (Globals.IsConsoleMode)
		{
			Console.WriteLine("Fourth pass...");
		}
		else
		{
			worker.ReportProgress(-1, "Fourth pass:");
		}

		int l;

		string fourthPassCode;
		string fourthPassName;
		List<string> fourthPassLines;

		for (l = 0; l < targetFiles.Count; l++)
		{
			if (!Globals.IsConsoleMode)
			{
				worker.ReportProgress(l + 1, targetFiles[l]);
			}

			FileHelper.ReadFile(targetFiles[l], out fourthPassCode);

			fourthPassName = Path.GetFileName(targetFiles[l]);
			fourthPassLines = new List<string>();
			fourthPassLines.AddRange(FileLocator.SplitLines(fourthPassCode));

			TypeCollector.Collect(fourthPassLines, CollectionPass.Members, false, fourthPassName);

			if (Globals.Cancelled)
			{
				return;
			}
		}

		if (Globals.IsConsoleMode)
		{
			Console.WriteLine("Fifth pass...");
		}
		else
		{
			worker.ReportProgress(-1, "Fifth pass:");
		}

		int m;

		string fifthPassCode;
		string fifthPassName;
		List<string> fifthPassLines;

		for (m = 0; m < targetFiles.Count; m++)
		{
			if (!Globals.IsConsoleMode)
			{
				worker.ReportProgress(m + 1, targetFiles[m]);
			}

			FileHelper.ReadFile(targetFiles[m], out fifthPassCode);

			fifthPassName = Path.GetFileName(targetFiles[m]);
			fifthPassLines = new List<string>();
			fifthPassLines.AddRange(FileLocator.SplitLines(fifthPassCode));

			TypeCollector.Collect(fifthPassLines, CollectionPass.UserBaseClassMembers, false, fifthPassName);

			if (Globals.Cancelled)
			{
				return;
			}
		}

		Dictionary<string, EmptyConstructorInfo> emptyConstructors = new Dictionary<string, EmptyConstructorInfo>();
		bool constructorsNeeded = false;

		int uu;
		string constructorPassCode;
		Encoding constructorPassEncoding;
		bool needsConstructors;
		bool removeFile;

		// Looks for empty constructors that other files need. This pass reports no progress.
		for (uu = 0; uu < targetFiles.Count; uu++)
		{
			FileHelper.ReadFile(targetFiles[uu], out constructorPassCode, out constructorPassEncoding);

			needsConstructors = false;
			removeFile = false;

			CodeConverter.FindEmptyConstructors(constructorPassCode, targetFiles[uu], emptyConstructors, constructorPassEncoding, out needsConstructors, out removeFile);

			if (Globals.Cancelled)
			{
				return;
			}

			if (needsConstructors)
			{
				constructorsNeeded = true;
			}

			if (removeFile)
			{
				// Removes a file that FindEmptyConstructors flagged. Stepping uu back one keeps
				// the file that moves into this index from being skipped.
				targetFiles.RemoveAt(uu);
				uu--;
			}
		}

		if (constructorsNeeded)
		{
			ProjectHelper.AddEmptyConstructors(emptyConstructors, targetFiles);
		}

		emptyConstructors.Clear();

		if (!Globals.IsConsoleMode)
		{
			// Sends the file count again, because the constructor pass may have removed files from
			// the list.
			worker.ReportProgress(-1, targetFiles.Count);
		}

		// Helper classes are prepared before the sixth pass and written after it.
		HelperClasses.Prepare();

		if (Globals.IsConsoleMode)
		{
			Console.WriteLine("Sixth pass...");
		}
		else
		{
			worker.ReportProgress(-1, "Sixth pass:");
		}

		int xx;

		string sixthPassCode;
		Encoding sixthPassEncoding;
		string sixthPassName;
		string sixthPassResult;

		for (xx = 0; xx < targetFiles.Count; xx++)
		{
			if (!Globals.IsConsoleMode)
			{
				worker.ReportProgress(xx + 1, targetFiles[xx]);
			}

			FileHelper.ReadFile(targetFiles[xx], out sixthPassCode, out sixthPassEncoding);

			sixthPassName = Path.GetFileName(targetFiles[xx]);
			sixthPassResult = JavaFinisher.ResolveReferences(sixthPassCode, false, false, null, false, sixthPassName);

			if (Globals.Cancelled)
			{
				return;
			}

			FileHelper.WriteFile(targetFiles[xx], sixthPassResult, sixthPassEncoding);
		}

		string helperFolder;

		if (JavaTargetHelperClasses.HelperClassPackageName.Length > 0)
		{
			helperFolder = args.TargetFolder + "\\" + JavaTargetHelperClasses.HelperClassPackageName + "\\";
		}
		else
		{
			helperFolder = args.TargetFolder + "\\";
		}

		HelperClasses.WriteFiles(helperFolder);

		if (Globals.IsConsoleMode)
		{
			Console.WriteLine("Seventh pass...");
		}
		else
		{
			worker.ReportProgress(-1, "Seventh pass:");
		}

		int zz;

		string seventhPassCode;
		Encoding seventhPassEncoding;
		string seventhPassName;
		int nn;
		string eighthPassCode;
		Encoding eighthPassEncoding;
		List<string> splitFiles;
		int qq;
		string ninthPassCode;
		Encoding ninthPassEncoding;
		string ninthPassFolder;
		bool keepFile;

		for (zz = 0; zz < targetFiles.Count; zz++)
		{
			if (!Globals.IsConsoleMode)
			{
				worker.ReportProgress(zz + 1, targetFiles[zz]);
			}

			FileHelper.ReadFile(targetFiles[zz], out seventhPassCode, out seventhPassEncoding);

			seventhPassName = Path.GetFileName(targetFiles[zz]);
			seventhPassCode = JavaFinisher.AddImports(seventhPassCode, seventhPassName);

			if (Globals.Cancelled)
			{
				return;
			}

			// Leading line breaks are trimmed from each file. ConvertedFiles is filled here and is
			// the final list unless a later pass rebuilds it.
			FileHelper.WriteFile(targetFiles[zz], seventhPassCode.TrimStart('\n', '\r'), seventhPassEncoding);

			args.ConvertedFiles.Add(targetFiles[zz]);
		}

		if (ConversionOptions.PackageName.Length > 0)
		{
			// ConvertedFiles is cleared and filled again with the same files after each one gets
			// its package statement.
			args.ConvertedFiles.Clear();

			if (Globals.IsConsoleMode)
			{
				Console.WriteLine("Eighth pass...");
			}
			else
			{
				worker.ReportProgress(-1, "Eighth pass:");
			}

			for (nn = 0; nn < targetFiles.Count; nn++)
			{
				if (!Globals.IsConsoleMode)
				{
					worker.ReportProgress(nn + 1, targetFiles[nn]);
				}

				FileHelper.ReadFile(targetFiles[nn], out eighthPassCode, out eighthPassEncoding);

				eighthPassCode = PackageStatements.Insert(eighthPassCode);

				if (Globals.Cancelled)
				{
					return;
				}

				FileHelper.WriteFile(targetFiles[nn], eighthPassCode.TrimStart('\n', '\r'), eighthPassEncoding);

				args.ConvertedFiles.Add(targetFiles[nn]);
			}
		}

		if (OutputOptions.SplitTypesIntoFiles)
		{
			// After splitting, ConvertedFiles holds only the files that TypeSplitter adds to
			// splitFiles.
			args.ConvertedFiles.Clear();

			splitFiles = new List<string>();

			if (Globals.IsConsoleMode)
			{
				Console.WriteLine("Ninth pass...");
			}
			else
			{
				worker.ReportProgress(-1, "Ninth pass:");
			}

			for (qq = 0; qq < targetFiles.Count; qq++)
			{
				if (!Globals.IsConsoleMode)
				{
					worker.ReportProgress(qq + 1, targetFiles[qq]);
				}

				FileHelper.ReadFile(targetFiles[qq], out ninthPassCode, out ninthPassEncoding);
				ninthPassFolder = Path.GetDirectoryName(targetFiles[qq]);

				// The original file is deleted before splitting. It is written back with its old
				// text only when keepFile comes back true.
				File.Delete(targetFiles[qq]);

				TypeSplitter.Split(ninthPassCode, ninthPassFolder, args.TargetFolder, splitFiles, ninthPassEncoding, out keepFile);

				if (Globals.Cancelled)
				{
					return;
				}

				if (keepFile)
				{
					FileHelper.WriteFile(targetFiles[qq], ninthPassCode, ninthPassEncoding);
				}
			}

			foreach (string splitFile in splitFiles)
			{
				args.ConvertedFiles.Add(splitFile);
			}

			if (OutputOptions.DeleteEmptyFolders)
			{
				FileHelper.DeleteEmptyFolders(args.TargetFolder);
			}
		}

		if (!Globals.IsConsoleMode)
		{
			// Sets the file count for the final pass, which works through ConvertedFiles instead
			// of targetFiles.
			worker.ReportProgress(-1, args.ConvertedFiles.Count);
		}

		if (Globals.IsConsoleMode)
		{
			Console.WriteLine("Tenth pass...");
		}
		else
		{
			worker.ReportProgress(-1, "Tenth pass:");
		}

		int aa;

		string tenthPassCode;
		Encoding tenthPassEncoding;
		string tenthPassName;

		for (aa = 0; aa < args.ConvertedFiles.Count; aa++)
		{
			if (!Globals.IsConsoleMode)
			{
				worker.ReportProgress(aa + 1, args.ConvertedFiles[aa]);
			}

			FileHelper.ReadFile(args.ConvertedFiles[aa], out tenthPassCode, out tenthPassEncoding);

			tenthPassName = Path.GetFileName(args.ConvertedFiles[aa]);
			tenthPassCode = JavaFinisher.Format(tenthPassCode, tenthPassName);

			if (Globals.Cancelled)
			{
				return;
			}

			FileHelper.WriteFile(args.ConvertedFiles[aa], tenthPassCode.TrimStart('\n', '\r'), tenthPassEncoding);
		}
	}

	/// <summary>
	/// Runs Worker_DoWork on the batch and returns the lines it counted. In the window, the call
	/// blocks while it pumps Windows messages. Globals.IsBusy is true only while this method runs,
	/// and the progress form always gets Finish, even after an error.
	/// </summary>
	private static void RunConversion(List<string> sourceFiles, string sourceFolder, string targetFolder, out int lineCount, List<string> subFolders, ProgressForm progress, List<string> convertedFiles, bool keepFolderStructure)
	{
		Globals.IsBusy = true;
		// Stored in a static field because Worker_ProgressChanged gets no reference to the form.
		progressForm = progress;

		try
		{
			lineCount = 0;

			// If CanConvert refuses the files, the method returns with lineCount 0 and the form
			// never begun.
			if (!Globals.CanConvert(sourceFiles, ConversionKind.ProjectsOrFolders))
			{
				return;
			}

			if (!Globals.IsConsoleMode)
			{
				progress.Begin(sourceFiles.Count);
			}

			BatchArguments args = new BatchArguments(sourceFiles, sourceFolder, targetFolder, subFolders, convertedFiles, keepFolderStructure);
			if (Globals.IsConsoleMode)
			{
				// Console mode runs the passes on this thread with no sender. Every ReportProgress
				// call in Worker_DoWork is skipped in this mode.
				Worker_DoWork(null, new DoWorkEventArgs(args));
			}
			else
			{
				workerError = null;
				worker.RunWorkerAsync(args);
				// DoEvents keeps the window responsive and lets the worker's ProgressChanged
				// events run on this thread until the work ends. The shared worker is also idle
				// again before any later batch calls RunWorkerAsync.
				while (worker.IsBusy)
				{
					Application.DoEvents();
				}

				if (workerError != null)
				{
					// Rethrows the exception that the completion handler captured, so callers see
					// it as they would in console mode.
					throw workerError;
				}
			}

			lineCount = args.LineCount;
		}
		finally
		{
			Globals.IsBusy = false;

			if (!Globals.IsConsoleMode)
			{
				progress.Finish();
			}
		}
	}
}
