/*
 * Drives conversion of a C# project file or a plain directory of .cs files into Java output files.
 * AcquireProject reads the project text, resolves referenced assemblies, collects the listed
 * source files with their subfolder entries, reads RootNamespace, then hands off to
 * ConvertMultipleFiles. ConvertSourceForcedToDestinationJavaFromCSharp does the same for a
 * directory by mirroring its folders and enumerating *.cs files. ConvertMultipleFiles runs
 * numbered passes that each re-read every output file from disk and write it back, so each pass
 * sees the results of the passes before it. Static state such as RootNamespace, IsProjectAcquired,
 * ConversionPaths and the discrepancy list persists between calls and is reset by
 * PrepareComponentForRunningNewConversion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;

internal static class ConvertProjectOrDirectory
{
    /// <summary>
    /// Filled from the project's RootNamespace element during AcquireProject and set back to empty
    /// once that conversion finishes, so it holds a value only while the project's files are being
    /// converted.
    /// </summary>
    internal static string RootNamespace = "";
    /// <summary>
    /// Read through CSharpNamespace; the reset method sets it to empty.
    /// </summary>
    private static string namespaceInMemberVarName;

    /// <summary>
    /// Set true once AcquireProject has read the project file, and set back to false by the reset
    /// method.
    /// </summary>
    internal static bool IsProjectAcquired = false;

    /// <summary>
    /// Call before a new run so it does not see values left from the previous one; the discrepancy
    /// list is replaced with a new instance rather than emptied.
    /// </summary>
    internal static void PrepareComponentForRunningNewConversion()
    {
        RootNamespace = "";
        namespaceInMemberVarName = "";

        IsProjectAcquired = false;

        ConversionContext.Discrepancies = null;
        ConversionContext.Discrepancies = new DiscrepancyList(false);
    }

    internal static string CSharpNamespace {get { return namespaceInMemberVarName; }}

    /// <summary>
    /// Converts every source file listed in a .sln or .csproj. conversionAttempts starts at 0 and
    /// changes only if ConvertMultipleFiles runs. Source paths are appended to
    /// allCsHierarchyCollection, and converted paths are added to allJavaHierarchyCollection by
    /// ConvertMultipleFiles.
    /// </summary>
    internal static void AcquireProject(string csPathSource, string slnOrCsprojPath, string javaPathDestination, ProgressBar progressBar, Label progressDisplay, out int conversionAttempts, bool useConsoleDisplay, List<string> allCsHierarchyCollection, List<string> allJavaHierarchyCollection)
    {
        conversionAttempts = 0;

        string projFileTextContents;
        FileContentsEngine.ConvertFileContentsToString(slnOrCsprojPath, out projFileTextContents);
        // Normalises the text before parsing: a double quote right before </Package> is dropped,
        // and escaped quotes become plain ones, so \"Foo\" becomes "Foo".
        projFileTextContents = projFileTextContents.Replace("\"</Package>", "</Package>");
        projFileTextContents = projFileTextContents.Replace("\\\"", "\"");

        // This one decision selects the MSBuild or old-format variant in three later places:
        // assembly extraction, file listing and the RootNamespace lookup.
        bool isMSBuild = CSharpProject.IsProjectTypeMSBuild(projFileTextContents);

        ConversionReport.PrepareComponentForRunningNewConversion();
        IsProjectAcquired = true;

        // The .user file beside the project, for example App.csproj.user, can list extra reference
        // folders; it is only read for MSBuild projects.
        string projectFileUserPath = slnOrCsprojPath + ".user";
        bool userFileExists = File.Exists(projectFileUserPath);

        List<AssemblyResolutionFailure> unresolvedAssemblies = new List<AssemblyResolutionFailure>();
        if (isMSBuild)
        {
            List<string> refAssemblyPaths = new List<string>();

            if (userFileExists)
            {
                // A failure here only shows a message; assembly extraction still runs with
                // whatever paths were collected.
                try
                {
                    ProjectFileParser.ExtractMSBuildReferencePathsFromUserFile(projectFileUserPath, refAssemblyPaths);
                }
                catch
                {
                    Form1.ShowMessage("Error extracting the MSBuild reference path folders for " + "project " + slnOrCsprojPath + "."); 
                }
            }

            // Unlike the .user step, a failure here shows a message and rethrows, ending the
            // acquisition.
            try
            {
                ProjectFileParser.ExtractReferencedAssemblies(csPathSource, projFileTextContents, unresolvedAssemblies, refAssemblyPaths);
            }
            catch (Exception ex)
            {
                Form1.ShowMessage("Error extracting the referenced assemblies for " + "project " + slnOrCsprojPath + "."); throw ex; 
            }
        }
        else
        {
            ProjectFileParser.ExtractReferencedAssemblies_OldFormat(csPathSource, projFileTextContents, unresolvedAssemblies);
        }

        // In console mode the failures are only printed and conversion goes on; in the GUI the
        // dialog can clear continueWithUnconvertedReferences, which stops the run before anything
        // is converted.
        if (unresolvedAssemblies.Count > 0)
        {
            if (useConsoleDisplay)
            {
                try
                {
                    CSharpProject.DisplayAssemblyResolutionFailureList(unresolvedAssemblies); 
                }
                catch
                {
                    System.Console.WriteLine("Error displaying assembly resolution failure messages to console."); 
                }
            }
            else
            {
                bool continueWithUnconvertedReferences = true;
                new AssemblyResolutionFailureMessage(Form1.Instance, csPathSource, "", unresolvedAssemblies, ref continueWithUnconvertedReferences, "html\\hs100.htm");
                if (!continueWithUnconvertedReferences)
                {
                    // Returning here comes before CallStack.Add, so no Remove is owed;
                    // conversionAttempts stays 0 and IsProjectAcquired stays true.
                    return;
                }
            }
        }

        // Paired with the CallStack.Remove at the end of the method.
        CallStack.Add();

        try
        {
            // Any error while resetting the discrepancy list is ignored.
            ConversionContext.Discrepancies.Reset(); 
        }
        catch
        {
        }

        // Set before the file list is built so the conversion passes can use the source and
        // destination roots.
        ConversionPaths.DestinationPath = javaPathDestination;
        ConversionPaths.SourcePath = csPathSource;

        // The two lists are filled in step: csPathIncludingNamesOfFiles gets full .cs paths and
        // hierarchyList gets each file's subfolder entry at the same index, which
        // ConvertMultipleFiles reads by that index. Because projFileTextContents is passed by ref,
        // the RootNamespace lookup below reads the text as GetFiles left it.
        List<string> csPathIncludingNamesOfFiles = new List<string>();
        List<string> hierarchyList = new List<string>();
        if (isMSBuild)
        {
            try
            {
                ProjectFileParser.GetFiles(ref projFileTextContents, csPathSource, csPathIncludingNamesOfFiles, hierarchyList); 
            }
            catch (Exception ex)
            {
                Form1.ShowMessage("Error extracting the MSBuild files for " + "project " + slnOrCsprojPath + "."); throw ex; 
            }
        }
        else
        {
            ProjectFileParser.GetFiles_OldFormat(ref projFileTextContents, csPathSource, csPathIncludingNamesOfFiles, hierarchyList);
        }

        int recApplyComponentDir = 0;
        while (recApplyComponentDir < csPathIncludingNamesOfFiles.Count)
        {
            allCsHierarchyCollection.Add(csPathIncludingNamesOfFiles[recApplyComponentDir]);
            recApplyComponentDir++;
        }

        // RootNamespace is read after the files are listed and before any pass runs.
        if (isMSBuild)
        {
            AcquireProjectFileInfoMSBuildFormat(projFileTextContents, slnOrCsprojPath);
        }
        else
        {
            AcquireProjectFileInfoOldFormat(projFileTextContents);
        }

        // These snapshots let the history entry record only the lines counted during this project;
        // for example 1200 before and 1500 after gives 300.
        int sourceLinesBefore = ConversionLog.SourceLineCount;
        int convertedLinesBefore = ConversionLog.ConvertedLineCount;
        int commentedLinesBefore = ConversionLog.CommentedLineCount;

        // used to convert the whole project or directory with its subfolders.
        if (csPathIncludingNamesOfFiles.Count > 0)
        {
            ConvertProjectOrDirectory.ConvertMultipleFiles(csPathIncludingNamesOfFiles, csPathSource, javaPathDestination, out conversionAttempts, hierarchyList, progressBar, progressDisplay, allCsHierarchyCollection, allJavaHierarchyCollection, false);
        }
        else
        {
            // FileInfo is used only to get the project file name for the message.
            System.IO.FileInfo tempConvProjOrDirInfo = new System.IO.FileInfo(slnOrCsprojPath);
            Form1.ShowMessage("The .cs code files could not be parsed from the project file (" + tempConvProjOrDirInfo.Name + "). Contact Example Vendor Ltd. (support@vendor.example)");
        }

        // Cleared so the namespace does not carry over into a later conversion.
        RootNamespace = "";

        // Saves the per-project differences computed from the snapshots taken before the
        // conversion.
        TorbeLio.SaveHistoryItem(slnOrCsprojPath, javaPathDestination, ConversionLog.SourceLineCount - sourceLinesBefore, ConversionLog.ConvertedLineCount - convertedLinesBefore, ConversionLog.CommentedLineCount - commentedLinesBefore);

        CallStack.Remove();
    }
    /// <summary>
    /// Scans the project line by line for a RootNamespace element. If the closing tag is not on the
    /// same line, the next line is trimmed and appended, so a value split over two lines is still
    /// read. Every non-empty value overwrites RootNamespace, so the last one wins. The second
    /// parameter receives the project path and is used only in the error message.
    /// </summary>
    private static void AcquireProjectFileInfoMSBuildFormat(string projFileTextContents, string csPathSource)
    {
        string[] lineCollForAcquireProj = StringUtility.LinesOfString(projFileTextContents);

        int recAcquireProjLine = 0;
        while (recAcquireProjLine < lineCollForAcquireProj.Length)
        {
            string tempCurLine = lineCollForAcquireProj[recAcquireProjLine].TrimEnd();
            try
            {
                // A line that starts with the closing tag is the tail of a value already joined
                // onto the line before, so it is skipped.
                if (StringUtility.StartsWith(tempCurLine.Trim(), "</RootNamespace>"))
                {
                    recAcquireProjLine++; // increment.
                    continue;
                }

                int intNamespaceTag1 = StringUtility.IndexOf(tempCurLine, "<RootNamespace>", 0);
                if (intNamespaceTag1 > -1)
                {
                    // The search starts at the opening tag so only a closing tag after it is
                    // matched.
                    int intNamespaceTag2 = StringUtility.IndexOf(tempCurLine, "</RootNamespace>", intNamespaceTag1);
                    if (intNamespaceTag2 < 0)
                    {
                        tempCurLine = tempCurLine + lineCollForAcquireProj[recAcquireProjLine + 1].Trim();
                        intNamespaceTag2 = StringUtility.IndexOf(tempCurLine, "</RootNamespace>", intNamespaceTag1);
                    }
                    if (intNamespaceTag2 > -1)
                    {
                        // For "<RootNamespace> MyApp </RootNamespace>" at index 0, the value
                        // starts at 15 and ends at the closing tag, and trimming gives "MyApp".
                        int tempNameSpaceStartInt = intNamespaceTag1 + "<RootNamespace>".Length;
                        string tempNamespace = tempCurLine.Substring(tempNameSpaceStartInt, (intNamespaceTag2) - tempNameSpaceStartInt).Trim();
                        // An empty element leaves any earlier value in place.
                        if (tempNamespace.Length > 0)
                        {
                            RootNamespace = tempNamespace;
                        }
                    }
                }
            }
            catch
            {
                // Errors on one line are reported and the scan continues with the next line.
                Form1.ShowMessage("Error in method 'AcquireProjectFileInfoMSBuildFormat' for " + "project " + csPathSource + ".");
            }
            recAcquireProjLine++;
        }
    }
    /// <summary>
    /// Old-format counterpart: each line containing RootNamespace is passed to
    /// AcquireXmlValue_OldFormat, and each non-empty result overwrites RootNamespace, so the last
    /// one wins; errors on a line are ignored.
    /// </summary>
    private static void AcquireProjectFileInfoOldFormat(string projFileTextContents)
    {
        string[] lineCollForAcquireProj = StringUtility.LinesOfString(projFileTextContents);

        foreach (string tempCurLineForAcquireProj in lineCollForAcquireProj)
        {
            string tempCurLine = tempCurLineForAcquireProj.TrimEnd();
            try
            {
                if (StringUtility.IndexOf(tempCurLine, "RootNamespace", 0) > -1)
                {
                    string tempNamespace = ProjectFileParser.AcquireXmlValue_OldFormat(tempCurLine, "RootNamespace");

                    if (tempNamespace.Length > 0)
                    {
                        RootNamespace = tempNamespace;
                    }
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Converts a directory tree instead of a project file: the folder structure is mirrored into
    /// the destination, every *.cs file under the source is collected, and ConvertMultipleFiles
    /// runs with useSourceNameBase true. Unlike AcquireProject, the history entry takes the log
    /// counters as they stand rather than differences. The finally block removes the CallStack
    /// entry even when a step throws.
    /// </summary>
    internal static void ConvertSourceForcedToDestinationJavaFromCSharp(string csPathSource, string javaPathDestination, ProgressBar progressBar, Label progressDisplay, out int conversionAttempts, List<string> allCsHierarchyCollection, List<string> allJavaHierarchyCollection)
    {
        conversionAttempts = 0;

        ConversionReport.PrepareComponentForRunningNewConversion();

        CallStack.Add();

        // used to convert the individual file or directory with its subfolders.
        ConversionPaths.DestinationPath = javaPathDestination;
        ConversionPaths.SourcePath = csPathSource;

        try
        {
            FileContentsEngine.CopyInverselyWhileGeneratingHierarchyStructure(csPathSource, javaPathDestination, csPathSource, javaPathDestination);

            List<string> tempPathHierarchy = new List<string>();
            List<string> hierarchyList = new List<string>();
            FileContentsEngine.GetFilesForProcessing(csPathSource, "*.cs", tempPathHierarchy);

            // One null entry per file, so ConvertMultipleFiles can index hierarchyList; a null
            // entry makes it build the output path from the source path itself.
            hierarchyList.AddRange(new string[tempPathHierarchy.Count]); // init the list size.
            int recApplyComponentDir = 0;
            while (recApplyComponentDir < tempPathHierarchy.Count)
            {
                // The original .cs paths are recorded for the caller.
                allCsHierarchyCollection.Add(tempPathHierarchy[recApplyComponentDir]);
                StringUtility.Replace(tempPathHierarchy[recApplyComponentDir], csPathSource, javaPathDestination, false, true, true);
                recApplyComponentDir++;
            }

            if (tempPathHierarchy.Count > 0)
            {
                ConvertProjectOrDirectory.ConvertMultipleFiles(tempPathHierarchy, csPathSource, javaPathDestination, out conversionAttempts, hierarchyList, progressBar, progressDisplay, allCsHierarchyCollection, allJavaHierarchyCollection, true);
            }
            else
            {
                Form1.ShowMessage("No .cs code files could not be found in the directory specified.");
            }

            TorbeLio.SaveHistoryItem(csPathSource, javaPathDestination, ConversionLog.SourceLineCount, ConversionLog.ConvertedLineCount, ConversionLog.CommentedLineCount);
        }
        finally
        {
            CallStack.Remove();
        }
    }

    /// <summary>
    /// Runs the multi-pass conversion. The first pass translates each .cs file into its .java
    /// output path; every later pass reads those outputs back, works on them and, where it writes,
    /// stores them with the encoding it read. conversionAttempts starts at 1 and grows by the sizes
    /// the first pass reports. allJavaHierarchyCollection ends with the final output files, and the
    /// optional seventh and eighth passes rebuild it.
    /// </summary>
    internal static void ConvertMultipleFiles(List<string> csFilePaths, string csPathSourceString, string javaPathDestString, out int conversionAttempts, List<string> hierarchyList, ProgressBar progressBar, Label progressDisplay, List<string> allCsHierarchyCollection, List<string> allJavaHierarchyCollection, bool useSourceNameBase)
    {
        conversionAttempts = 1;

        // In this combination only the conversion log file is opened and no file is converted.
        if (Form1.PerFileLogging == PerFileLoggingMode.Disabled && Form1.ConversionErrorLimit != 1000)
        {
            ConversionLog.OpenConvertedLogFile(ConversionLog.ConversionLogFilePath);
            return; // nothing to do in this situation.
        }

        // A false result for this scope stops the run before any output is written.
        if (Form1.ConvertingConsoleWrite(csFilePaths, LicenseState.ConversionScope.ProjectsOrFolders) == false)
        {
            return;
        }

        progressBar.Maximum = csFilePaths.Count;
        progressBar.Minimum = 0;
        progressBar.Value = 0;
        progressBar.Refresh();
        System.Windows.Forms.Application.DoEvents();

        List<string> outputPath = new List<string>();
        // Output paths: with an empty entry and useSourceNameBase, the source root is swapped for
        // the destination root, so C:\src\a\B.cs with roots C:\src and D:\out gives
        // D:\out\a\B.java; without it the file goes straight into D:\out. An entry such as Models
        // gives D:\out\Models\B.java, creating the folder if needed. The last three characters of
        // each name are taken as ".cs".
        for (int recOutputPath = 0; recOutputPath < csFilePaths.Count; recOutputPath++)
        {
            FileInfo tempFInfo = new FileInfo(csFilePaths[recOutputPath]);
            string preFileExt = tempFInfo.Name.Substring(0, tempFInfo.Name.Length - 3) + ".java";
            string tempSubPath = hierarchyList[recOutputPath];
            string tempSourcePath = "";
            if (tempSubPath == null || tempSubPath.Length == 0)
            {
                if (useSourceNameBase == true)
                {
                    tempSourcePath = StringUtility.Replace(csFilePaths[recOutputPath], csPathSourceString, javaPathDestString, false, true, true);
                    tempSourcePath = tempSourcePath.Substring(0, tempSourcePath.Length - 3) + ".java"; // remove '.cs'
                }
                else
                {
                    tempSourcePath = javaPathDestString + "" + "\\" + "" + preFileExt;
                }
            }
            else
            {
                string tempSubPathAssigned = javaPathDestString + "" + "\\" + "" + tempSubPath;
                tempSourcePath = tempSubPathAssigned + "" + "\\" + "" + preFileExt;
                if (Directory.Exists(tempSubPathAssigned) == false)
                {
                    Directory.CreateDirectory(tempSubPathAssigned);
                }
            }

            outputPath.Add(tempSourcePath);
        }
        ConversionContext.CommentPrefix = "//";

        for (int recConvertLoop = 0; recConvertLoop < csFilePaths.Count; recConvertLoop++)
        {
            progressBar.Value = recConvertLoop + 1;
            progressBar.Refresh();

            progressDisplay.Text = "First pass " + csFilePaths[recConvertLoop];
            progressDisplay.Refresh();
            System.Windows.Forms.Application.DoEvents();

            string tempCSharpData;
            Encoding tempFileDataEncoding;
            FileContentsEngine.ConvertFileContentsToString(csFilePaths[recConvertLoop], out tempCSharpData, out tempFileDataEncoding);

            int byteDataInputSize = 0;
            string tempOrgFileToString = "";

            // The size reported for each file is added to conversionAttempts, and the output is
            // written with the encoding read from the source file.
            tempOrgFileToString = ConversionServices.ConsoleAppOrgVerToNewVerXlatorMethod(tempCSharpData, out byteDataInputSize, false, false, false, null, null, null, null);

            conversionAttempts = conversionAttempts + byteDataInputSize;
            FileContentsEngine.WriteStringToFile(outputPath[recConvertLoop], tempOrgFileToString, tempFileDataEncoding);
        }
        ConversionContext.CommentPrefix = "//";

        // Passes two to four call ConvertCSImpTDtoJavaClass on every output with Types, then
        // Members, then BaseClassMembers, in that order; the lines are passed in memory and these
        // loops write nothing back.
        for (int recConvertLoop = 0; recConvertLoop < outputPath.Count; recConvertLoop++)
        {
            progressBar.Value = recConvertLoop + 1;
            progressBar.Refresh();

            progressDisplay.Text = "Second pass " + outputPath[recConvertLoop];
            progressDisplay.Refresh();
            System.Windows.Forms.Application.DoEvents();

            string tempNewFile;
            FileContentsEngine.ConvertFileContentsToString(outputPath[recConvertLoop], out tempNewFile);
            List<string> tempNewLinesString = new List<string>();
            tempNewLinesString.AddRange(StringUtility.LinesOfString(tempNewFile));
            ImportsCollector.ConvertCSImpTDtoJavaClass(tempNewLinesString, ImportsKind.Types, false);
        }

        for (int recConvertLoop = 0; recConvertLoop < outputPath.Count; recConvertLoop++)
        {
            progressBar.Value = recConvertLoop + 1;
            progressBar.Refresh();

            progressDisplay.Text = "Third pass " + outputPath[recConvertLoop];
            progressDisplay.Refresh();
            System.Windows.Forms.Application.DoEvents();

            string tempNewFile;
            FileContentsEngine.ConvertFileContentsToString(outputPath[recConvertLoop], out tempNewFile);
            List<string> tempNewLinesString = new List<string>();
            tempNewLinesString.AddRange(StringUtility.LinesOfString(tempNewFile));
            ImportsCollector.ConvertCSImpTDtoJavaClass(tempNewLinesString, ImportsKind.Members, false);
        }

        for (int recConvertLoop = 0; recConvertLoop < outputPath.Count; recConvertLoop++)
        {
            progressBar.Value = recConvertLoop + 1;
            progressBar.Refresh();

            progressDisplay.Text = "Fourth pass " + outputPath[recConvertLoop];
            progressDisplay.Refresh();
            System.Windows.Forms.Application.DoEvents();

            string tempNewFile;
            FileContentsEngine.ConvertFileContentsToString(outputPath[recConvertLoop], out tempNewFile);
            List<string> tempNewLinesString = new List<string>();
            tempNewLinesString.AddRange(StringUtility.LinesOfString(tempNewFile));
            ImportsCollector.ConvertCSImpTDtoJavaClass(tempNewLinesString, ImportsKind.BaseClassMembers, false);
        }

        // mergeInterface class inheritance.
        Dictionary<string, InterfaceInheritanceList> tempInterfaces = new Dictionary<string, InterfaceInheritanceList>();
        bool tempInterfaceSources = false;
        for (int recInterfaceClassLoop = 0; recInterfaceClassLoop < outputPath.Count; recInterfaceClassLoop++)
        {
            string tempSearchPath;
            Encoding tempRSPFileEncoding;
            FileContentsEngine.ConvertFileContentsToString(outputPath[recInterfaceClassLoop], out tempSearchPath, out tempRSPFileEncoding);

            bool addCurClassToCollection = false;
            bool removeClsAfter = false;
            ConversionServices.DetermineClassAsSourceForInterfacePartialMerge(tempSearchPath, outputPath[recInterfaceClassLoop], tempInterfaces, tempRSPFileEncoding, out addCurClassToCollection, out removeClsAfter);

            if (addCurClassToCollection == true)
            {
                tempInterfaceSources = true;
            }
            if (removeClsAfter == true)
            {
                outputPath.RemoveAt(recInterfaceClassLoop);
                recInterfaceClassLoop--;
            }
        }

        // The merge runs only if at least one file was added as a source.
        if (tempInterfaceSources == true)
        {
            CSharpProject.MergeInterfaceClassInheritance(tempInterfaces, outputPath);
        }

        // Reset because the merge step may have shortened outputPath.
        progressBar.Maximum = outputPath.Count;
        bool localNeedsRefObject = false;
        bool localNeedsStringHelper = false;
        for (int recOutputPathLoop = 0; recOutputPathLoop < outputPath.Count; recOutputPathLoop++)
        {
            progressBar.Value = recOutputPathLoop + 1;
            progressBar.Refresh();

            progressDisplay.Text = "Fifth pass " + outputPath[recOutputPathLoop];
            progressDisplay.Refresh();
            System.Windows.Forms.Application.DoEvents();

            string tempListInput = null;
            Encoding tempListInputEnc;
            FileContentsEngine.ConvertFileContentsToString(outputPath[recOutputPathLoop], out tempListInput, out tempListInputEnc);

            bool setRefObjectTokens = false;
            bool setStringHelperTokens = false;
            // The helper flags are combined across all files, so each helper class is written
            // once, after the loop, however many files need it.
            tempListInput = CodeFilesProcessor.NodeProcessingValuesLoop(tempListInput, false, false, null, false, out setRefObjectTokens, out setStringHelperTokens);
            if (setRefObjectTokens == true)
            {
                localNeedsRefObject = true;
            }
            if (setStringHelperTokens == true)
            {
                localNeedsStringHelper = true;
            }

            FileContentsEngine.WriteStringToFile(outputPath[recOutputPathLoop], tempListInput, tempListInputEnc);
        }

        if (localNeedsRefObject == true)
        {
            // Helper classes go into the destination root and are written with Encoding.Default,
            // not a source file's encoding.
            string refObjectPath = javaPathDestString + "" + "\\" + "" + JavaTargetHelperClasses.RefObjectClassName + ".java";
            FileContentsEngine.WriteStringToFile(refObjectPath, JavaTargetHelperClasses.RefObjectText, Encoding.Default);
        }
        if (localNeedsStringHelper == true)
        {
            string stringHelperPath = javaPathDestString + "" + "\\" + "" + JavaTargetHelperClasses.DotNetToJavaStringHelperClassName + ".java";
            FileContentsEngine.WriteStringToFile(stringHelperPath, JavaTargetHelperClasses.DotNetToJavaStringHelperText, Encoding.Default);
        }

        for (int recOutputPathLoop = 0; recOutputPathLoop < outputPath.Count; recOutputPathLoop++)
        {
            progressBar.Value = recOutputPathLoop + 1;
            progressBar.Refresh();

            progressDisplay.Text = "Sixth pass " + outputPath[recOutputPathLoop];
            progressDisplay.Refresh();
            System.Windows.Forms.Application.DoEvents();

            string tempListInput = null;
            Encoding tempListInputEnc;
            FileContentsEngine.ConvertFileContentsToString(outputPath[recOutputPathLoop], out tempListInput, out tempListInputEnc);
            int unusedCount;
            // The converted text is written with leading line breaks removed, and each path is
            // added to allJavaHierarchyCollection.
            tempListInput = CodeFilesProcessor.CSharpToJavaClass(tempListInput, out unusedCount);

            FileContentsEngine.WriteStringToFile(outputPath[recOutputPathLoop], tempListInput.TrimStart('\n', '\r'), tempListInputEnc);

            allJavaHierarchyCollection.Add(outputPath[recOutputPathLoop]);
        }

        // reformatted code block characters
        if (ConversionOptions.FormatCodeBlocks.Length > 0)
        {
            // Cleared and refilled here with the same paths as the files are reformatted.
            allJavaHierarchyCollection.Clear();

            for (int recOutputPathLoop = 0; recOutputPathLoop < outputPath.Count; recOutputPathLoop++)
            {
                progressBar.Value = recOutputPathLoop + 1;
                progressBar.Refresh();

                progressDisplay.Text = "Seventh pass " + outputPath[recOutputPathLoop];
                progressDisplay.Refresh();
                System.Windows.Forms.Application.DoEvents();

                string tempListInput = null;
                Encoding tempListInputEnc;
                FileContentsEngine.ConvertFileContentsToString(outputPath[recOutputPathLoop], out tempListInput, out tempListInputEnc);

                // CodeFilesProcessor.AcquireSymbolsForCodeBlockFormatting is passed as a delegate
                // for the formatter to call.
                tempListInput = BlockFormatting.ApplyPreBlockFormatting(tempListInput, ConversionOptions.FormatCodeBlocks, new BlockFormatting.RealignGetsBlockContents(CodeFilesProcessor.AcquireSymbolsForCodeBlockFormatting));

                FileContentsEngine.WriteStringToFile(outputPath[recOutputPathLoop], tempListInput.TrimStart('\n', '\r'), tempListInputEnc);

                allJavaHierarchyCollection.Add(outputPath[recOutputPathLoop]);
            }
        }

        if (ProcedureOptions.CombineCollidingProcedures)
        {
            // With procedure combining on, the collection is rebuilt from
            // procedureCollisionsFoundCopy instead of outputPath.
            allJavaHierarchyCollection.Clear();

            List<string> procedureCollisionsFoundCopy = new List<string>();
            for (int recOutputPathLoop = 0; recOutputPathLoop < outputPath.Count; recOutputPathLoop++)
            {
                progressBar.Value = recOutputPathLoop + 1;
                progressBar.Refresh();

                progressDisplay.Text = "Eighth pass " + outputPath[recOutputPathLoop];
                progressDisplay.Refresh();
                System.Windows.Forms.Application.DoEvents();

                string tempListInput = null;
                Encoding tempFilesEncoding;
                FileContentsEngine.ConvertFileContentsToString(outputPath[recOutputPathLoop], out tempListInput, out tempFilesEncoding);

                FileInfo tempCsOutFileInfo = new FileInfo(outputPath[recOutputPathLoop]);
                string tempCsOutPath = tempCsOutFileInfo.DirectoryName;

                // The file is deleted before CombineProcUsingConflicts runs, which gets the file's
                // folder and encoding; the text read before deletion is written back only when
                // setServicesConsTokens comes back true.
                System.IO.File.Delete(outputPath[recOutputPathLoop]);

                bool setServicesConsTokens = false;
                ProcedureCombiner.CombineProcUsingConflicts(tempListInput, tempCsOutPath, procedureCollisionsFoundCopy, tempFilesEncoding, out setServicesConsTokens);
                if (setServicesConsTokens == true)
                {
                    FileContentsEngine.WriteStringToFile(outputPath[recOutputPathLoop], tempListInput, tempFilesEncoding);
                }
            }

            foreach (string addPathProcedures in procedureCollisionsFoundCopy)
            {
                allJavaHierarchyCollection.Add(addPathProcedures);
            }
        }
        // Clears the progress label once all passes are done.
        progressDisplay.Text = "";
        progressDisplay.Refresh();
    }
}
