/*
 * Runs a whole-folder conversion from the desktop UI. ConvertFolderOrProject validates the licence
 * state and the source and target folders, then collects source files. It runs
 * ConversionLogic.Convert on a background task, normally behind a wait dialog. It then appends the
 * entries from ConversionResults to ConversionLogic.ConvertedFileInfos and writes them all through
 * ProcessLateBoundConversionFileInfos. Throughout, it publishes the folders in FolderConverter's
 * static properties and keeps the main window's folder tab disabled. ConversionFileInfo pairs a
 * source file with a target path and a temp file beside the target, where converted text is parked
 * and later read back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using Avalonia.Controls;
using Tangible;

internal static class FolderConversion
{
	/// <summary>
	/// Writes every converted file. When the copy-local option is on, WinTools.HandleCopyLocal gets
	/// the first chance to process each file, and the file is written here only if that call
	/// returns false.
	/// </summary>
	public static void ProcessLateBoundConversionFileInfos(ConversionLogic conversionLogic, string target)
	{
		// One list is shared by every HandleCopyLocal call in the loop, so whatever it records
		// persists from one file to the next.
		List<string> copiedAssemblies = new List<string>();
		foreach (ConvertedFileInfo fileInfo in conversionLogic.ConvertedFileInfos)
		{
			bool handled = false;
			if (Options.CommonOptions.HandleCsprojCopyLocal)
			{
				// The folder passed is the folder of the file being written, not the overall
				// target.
				string targetFolder = Path.GetDirectoryName(fileInfo.TargetFileName);
				if (WinTools.HandleCopyLocal(fileInfo.ConvertedText, targetFolder, target, copiedAssemblies, fileInfo.Encoding))
				{
					handled = true;
				}
			}
			// Text is written with the encoding stored on the file info, so each file keeps the
			// encoding it was given.
			if (!handled)
			{
				Common.WriteTextToFile(fileInfo.TargetFileName, fileInfo.ConvertedText, fileInfo.Encoding);
			}
		}
	}

	/// <summary>
	/// Help text for the folder tab, picked by the first ProductMode flag that is set in the order
	/// tested. If no flag is set, a generic description is returned.
	/// </summary>
	public static string FolderConversionAppliesText
	{
		get
		{
			if (ProductMode.IsVBToCSharp)
			{
				return "The Project & Folder Converter tab allows you to convert all VB code within a project, solution, or folder. Once the conversion is finished, you can then view Instant C# comments, compare converted code files to original code files, and view the new project or solution folder.\n\nThe folder conversion option allows you to convert all VB code within a folder hierarchy.\n\nThe Conversion History listview displays previously converted projects and allows you view remaining Instant C# comments and view the project folder.\n\nProject conversions will never copy the bin, obj, or vs folders.\n\nProject conversions will never copy assemblies from outside of the project folder. Any assembly dlls outside of the original project folder that you also want in the converted project folder need to be copied manually.\n\nProject conversions never produce auto-generated files, such as the Resources.Designer.cs or Settings.Designer.cs files. For .NET Core projects, these should be automatically re-generated (may require saving the resources or settings), but for .NET Framework projects, after conversion you will need to right-click on the 'Settings.settings' file within Visual Studio and select 'Run Custom Tool' to force auto-generation of the Settings.Designer.cs code file. Similarly, you will need to right-click on the 'Resources.resx' file within Visual Studio and select 'Run Custom Tool' to force auto-generation of the Resources.Designer.cs file.";
			}
			else if (ProductMode.IsCSharpToVB)
			{
				return "The Project & Folder Converter tab allows you to convert all C# code within a project, solution, or folder. Once the conversion is finished, you can then view Instant VB comments, compare converted code files to original code files, and view the new project or solution folder.\n\nThe folder conversion option allows you to convert all C# code within a folder hierarchy.\n\nThe Conversion History listview displays previously converted projects and allows you to view remaining Instant VB comments and view the project folder.\n\nProject conversions will never copy the bin, obj, or vs folders.\n\nProject conversions will never copy assemblies from outside of the project folder. Any assembly dlls outside of the original project folder that you also want in the converted project folder need to be copied manually.\n\nProject conversions never produce auto-generated files, such as the Resources.Designer.vb or Settings.Designer.vb files. For .NET Core projects, these should be automatically re-generated (may require saving the resources or settings), but for .NET Framework projects, after conversion you will need to right-click on the 'Settings.settings' file within Visual Studio and select 'Run Custom Tool' to force auto-generation of the Settings.Designer.vb code file. Similarly, you will need to right-click on the 'Resources.resx' file within Visual Studio and select 'Run Custom Tool' to force auto-generation of the Resources.Designer.vb file.";
			}
			else if (ProductMode.IsCSharpToJava)
			{
				return "The Project & Folder Converter tab allows you to convert all C# code within a project or folder. Once the files are converted, you can then view C# to Java Converter comments, compare converted code files to original code files, and view the converted code folder.\n\nThe Conversion History listview displays previously converted sources and allows you to view remaining C# to Java Converter comments and view the converted code folder.\n\nNote that due to the lack of similarity between C# and Java project types and project files, C# to Java Converter does not generate Java project files. You need to assemble the resulting .java files generated by C# to Java Converter into a new Java project.";
			}
			else if (ProductMode.IsCSharpToCPlusPlus)
			{
				return "The Project & Folder Converter tab allows you to convert all C# code within a project or folder. Once the files are converted, you can then view C# to C++ Converter comments, compare converted code files to original code files, and view the converted code folder.\n\nThe Conversion History listview displays previously converted sources and allows you to view remaining C# to C++ Converter comments and view the converted code folder.\n\nNote that due to the lack of similarity between C# and C++ project types and project files, C# to C++ Converter does not generate C++ project files. You need to assemble the resulting header and .cpp files generated by C# to C++ Converter.\n\nThe default output of the conversion is the traditional .h and .cpp file separation, but you can select the option of outputting to just header files (with combined declaration and implementation details).";
			}
			else if (ProductMode.IsCSharpToPython)
			{
				return "The Project & Folder Converter tab allows you to convert all C# code within a project or folder. Once the files are converted, you can then view C# to Python Converter comments, compare converted code files to original code files, and view the converted code folder.\n\nThe Conversion History listview displays previously converted sources and allows you to view remaining C# to Python Converter comments and view the converted code folder.";
			}
			else
			{
				return "The Folder Converter tab allows you to convert all code within a folder. Once the files are converted, you can then view converter comments, compare converted code files to original code files, and view the converted code folder.\n\nThe Conversion History listview displays previously converted sources and allows you to view remaining converter comments and view the converted code folder.";
			}
		}
	}

	/// <summary>
	/// Returns true only when the conversion ran and reported at least one error. Every validation
	/// failure, an empty source folder, wide-screen preview mode, or an error-free run returns
	/// false. When testing is true the timing dialog is skipped. testingUsingPreviewCode runs
	/// Convert without the wait dialog.
	/// </summary>
	public static async System.Threading.Tasks.Task<bool> ConvertFolderOrProject(string source, string target, bool testing, bool testingUsingPreviewCode = false)
	{
		if (Licensing.IsConversionBlocked)
		{
			await new Tangible.winInformation(Tangible.FolderConversion.ConversionBlockedMessage).ShowDialog(DesktopHelper.MainWindow);
			return false;
		}
		// The empty-path check comes before Directory.Exists so that an empty field gets its own
		// message.
		if (source.Length == 0)
		{
			await new Tangible.winInformation("Select a folder for the " + ProductMode.SourceLanguage + " source files.").ShowDialog(DesktopHelper.MainWindow);
			DesktopHelper.MainWindow.FocusOnFolderSource();
			return false;
		}
		if (!Directory.Exists(source))
		{
			await new Tangible.winInformation("The " + ProductMode.SourceLanguage + " source folder specified was not found.").ShowDialog(DesktopHelper.MainWindow);
			DesktopHelper.MainWindow.FocusOnFolderSource();
			return false;
		}
		string errorMessageExplanation;
		// On failure the out parameter holds the message shown to the user, and focus moves to the
		// target field.
		if (!Common.ValidateTargetFolderCommon(target, source, out errorMessageExplanation))
		{
			await new Tangible.winInformation(errorMessageExplanation).ShowDialog(DesktopHelper.MainWindow);
			DesktopHelper.MainWindow.FocusOnTarget();
			return false;
		}
		// The finally block re-enables the folder tab on every exit from here, including the early
		// returns and any exception.
		try
		{
			DesktopHelper.MainWindow.FolderConversionEnabled = false;
			// The start tick is handed to getConversionTime after the run to build the timing
			// message.
			int startTime = Environment.TickCount;
			FolderConverter.ConversionTarget = target;
			FolderConverter.Source = source;

			Win32.ResetGDIObjectCount();
			MainDAO.DeleteOldEntries();

			List<string> sourceFilesList = new List<string>();
			// Collects only files matching the product's source extension, into sourceFilesList.
			Common.ProcessDirectory(source, "*" + ProductMode.SourceExtension, sourceFilesList, false);
			// Nothing has been converted or written yet when this returns.
			if (sourceFilesList.Count == 0)
			{
				await new Tangible.winInformation("No " + ProductMode.SourceLanguage + " source files were found in the folder specified.").ShowDialog(DesktopHelper.MainWindow);
				DesktopHelper.MainWindow.FocusOnFolderSource();
				return false;
			}

			((App)AppHost.Instance).Settings.Refresh();
			if (((App)AppHost.Instance).Settings.RemoveMarkerHelper)
			{
				winMarkerSetup.DisplayCommentsWarning();
				await DesktopHelper.ShowCommentsWarning();
				if (winMarkerSetup.RemoveCommentsWarning.Length > 0)
				{
					await new Tangible.winInformation(winMarkerSetup.RemoveCommentsWarning).ShowDialog(DesktopHelper.MainWindow);
				}
			}

			List<string> printCodeList = new List<string>();
			Common.CreatePrintCodeFileSafeList(source, target, source, target, printCodeList);

			ConversionLogic conversionLogic = new ConversionLogic(sourceFilesList, source, target, null, true, false, "", false);
			if (testingUsingPreviewCode)
			{
				// The testing path awaits the background conversion directly, with no dialog.
				await System.Threading.Tasks.Task.Run(conversionLogic.Convert);
			}
			else
			{
				// winWait receives this local function. Because the dialog itself is awaited,
				// nothing below runs until the dialog closes.
				async Task ConveterLogic() 
				{
					await System.Threading.Tasks.Task.Run(conversionLogic.Convert);
				}
				winWait winWait = new Tangible.winWait("Converting...", "", true, ConveterLogic);
				await winWait.ShowDialog(DesktopHelper.MainWindow);
			}

			// In preview mode the conversion has run but no file has been written yet, and the
			// method returns false regardless of errors.
			if (AppCore.IsWideScreenPreview)
			{
				await new Tangible.winInformation(Tangible.FolderConversion.WideScreenPreviewMessage).ShowDialog(DesktopHelper.MainWindow);
				return false;
			}

			// The error count is read before the results are appended and written, so file writing
			// does not affect it.
			int errorCount = conversionLogic.ErrorCount;
			foreach (var fileInfo in ConversionResults.ConvertedFiles)
			{
				// Each result is written as UTF-8, with a byte-order mark decided by the shared
				// flag, into the OutputFolderName subfolder of target. For example, target C:\out,
				// folder name X and TargetFileName a\B.java give C:\out\X\a\B.java. A rooted
				// TargetFileName would make Path.Combine return it unchanged.
				conversionLogic.ConvertedFileInfos.Add(new ConvertedFileInfo(fileInfo.ConvertedText, new System.Text.UTF8Encoding(Shared.UTF8EncodingShouldEmitUTF8Identifier), System.IO.Path.Combine(target + System.IO.Path.DirectorySeparatorChar + WinTools.OutputFolderName, fileInfo.TargetFileName)));
			}

			ProcessLateBoundConversionFileInfos(conversionLogic, target);

			// Assemblies are deleted only when both options are set, and only after all files have
			// been written.
			if (Options.CommonOptions.HandleCsprojCopyLocal && Options.CommonOptions.DeleteAssembliesCopiedToOutputFolder)
			{
				Common.DeleteCopiedAssemblies(target);
			}

			// The print-code file is built from the same sourceFilesList that was converted.
			if (Options.GeneralOptions.OutputPrintCodeFile)
			{
				Common.OutputPrintCodeFile(source, target, sourceFilesList);
			}

			if (AppCore.IsUsageThresholdExceeded)
			{
				await new Tangible.winInformation(Tangible.FolderConversion.UsageThresholdExceededMessage).ShowDialog(DesktopHelper.MainWindow);
			}

			if (!testing)
			{
				await new Tangible.winInformation(Tangible.FolderConversion.getConversionTime(startTime, errorCount)).ShowDialog(DesktopHelper.MainWindow);
			}

			// Process GDI, USER and peak object counts are recorded with the conversion log entry.
			int gdiObjects = 0, userObjects = 0, peakObjects = 0;
			Win32.GetGDIObjectCountForThisProcess(ref gdiObjects, ref userObjects, ref peakObjects);
			Shared.LogConversion(source, target, gdiObjects, userObjects, peakObjects);

			//Check if free - Alert the user.
			if (errorCount > 0 && Licensing.IsFreeEdition && Licensing.ShowNag)
			{
				// ShowNag is cleared before the dialog opens, so the nag is not repeated on later
				// conversions until something sets the flag again.
				Licensing.ShowNag = false;
				await new Tangible.winFreeEditionNag().ShowDialog(DesktopHelper.MainWindow);
			}

			return errorCount > 0;
		}
		finally
		{
			DesktopHelper.MainWindow.FolderConversionEnabled = true; //Enabled the folder conversion tab.
		}
	}
}

/// <summary>
/// Tracks one source/target file pair. Converted text goes to a temp file beside the target rather
/// than straight to the target.
/// </summary>
internal sealed class ConversionFileInfo
{
	private readonly string ProePrefix;
	/// <summary>
	/// Once set, the contents getter reads the temp file instead of the source file.
	/// </summary>
	private bool ContentsWereHandled;
	public string SourceFileName { get; }
	public string TargetFileName { get; }
	public string TargetBaseFileName { get; }
	public string SourceBaseFileName { get; }
	public string SourceExt { get; }
	public System.Text.Encoding Encoding { get; private set; }
	
	public ConversionFileInfo(string sourceFileName, string targetFileName)
	{
		SourceFileName = sourceFileName;
		SourceExt = sourceFileName;
		TargetFileName = targetFileName;
		SourceBaseFileName = Path.GetFileName(sourceFileName);
		TargetBaseFileName = Path.GetFileName(targetFileName);
		// The temp file sits in the target's folder and is named TangibleTemp_ plus the target
		// name without its extension, plus .tmp. For example, if the returned length is 6 for
		// C:\out\A.java (the index of the last backslash), the temp path is
		// C:\out\TangibleTemp_A.tmp.
		int targetPathLength = PathUtilities.GetSourcePathLength(targetFileName, -1);
		string targetFileFolder = targetFileName.Substring(targetPathLength + 1);
		int lastPeriodIndex = targetFileFolder.LastIndexOf('.');
		// With no period in the name, ProePrefix stays null. File.Exists then returns false, so
		// the getter yields an empty string after handling.
		if (lastPeriodIndex > -1)
		{
			ProePrefix = targetFileName.Substring(0, targetPathLength + 1) + "TangibleTemp_" + targetFileFolder.Substring(0, lastPeriodIndex) + ".tmp";
		}
	}
	
	/// <summary>
	/// Before any text is queued, this reads the source file and also stores its detected encoding
	/// as a side effect. After text is queued, it reads the temp file back, or returns an empty
	/// string if that file is absent.
	/// </summary>
	public string ContentsInSourceInitialEncoding
	{
		get
		{
			string contentsInSourceInitialEncoding;
			if (!ContentsWereHandled)
			{
				Common.ReadTextFromFile(SourceFileName, out contentsInSourceInitialEncoding, out Encoding encoding);
				Encoding = encoding;
			}
			else if (File.Exists(ProePrefix))
			{
				Common.ReadTextFromFile(ProePrefix, out contentsInSourceInitialEncoding);
			}
			else
			{
				contentsInSourceInitialEncoding = "";
			}
			return contentsInSourceInitialEncoding;
		}
	}
	
	/// <summary>
	/// Writes using whatever Encoding was last set by the getter or by the encoding overload, so
	/// one of those normally runs first.
	/// </summary>
	public void QueueUpContentsToWrite(string convertedText)
	{
		ContentsWereHandled = true;
		Common.WriteTextToFile(ProePrefix, convertedText, Encoding);
	}
	
	/// <summary>
	/// Only replaces the encoding. It writes nothing and leaves ContentsWereHandled unchanged.
	/// </summary>
	public void QueueUpContentsToWrite(System.Text.Encoding encoding)
	{
		Encoding = encoding;
	}
	
	/// <summary>
	/// The existence check makes repeated calls, or a call before anything was written, do nothing.
	/// </summary>
	public void DeleteProePrefixTemp()
	{
		if (File.Exists(ProePrefix))
		{
			File.Delete(ProePrefix);
		}
	}
}
