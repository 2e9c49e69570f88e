/*
 * Collects, from Visual Studio project text, the assemblies, COM components and projects that a
 * project references, and the source files it includes. ExtractSystemReferences25 handles the
 * MSBuild format and ExtractFromFilelistFile the older format. Both first reset the shared
 * namespace set and XAML flags. They record framework assemblies in that set, probe other
 * references through build folders, ReferenceResolver.DllFolder and
 * TorbeLio.LastResolvedAssemblyPath, and append to the caller's list whatever they cannot resolve.
 * The ExtractPostAddReference methods gather existing included files into two lists paired by
 * index; CopyFiles, FullPath and UndoChanges use those lists to copy the files out and remove them
 * again. AssignVSProjectTargetFrameworkEnum has to run before ExtractSystemReferences25 for the
 * framework version to have any effect.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CSharpConverter
{
    /// <summary>
    /// Every member is static, so the namespace set and the flags are process-wide and hold the
    /// results of whichever extraction ran last.
    /// </summary>
    internal static class SystemReferencer
    {
        #region Fields

        /// <summary>
        /// Holds lower-cased names of referenced framework assemblies. Add and Contains lower-case
        /// their argument, so lookups ignore case. Initialize clears the set at the start of each
        /// extraction.
        /// </summary>
        private static System.Collections.Generic.HashSet<string> _systemNameSpaces = new System.Collections.Generic.HashSet<string>();

        /// <summary>
        /// _xamlLanguage is set when the project text mentions WindowsXaml. _xamlLibrary is set
        /// only when it does not, but names one of the WPF assemblies, so at most one of the two is
        /// true after ExtractSystemReferences25. ExtractFromFilelistFile leaves both false.
        /// </summary>
        internal static bool _xamlLanguage = false;
        internal static bool _xamlLibrary = false;

        /// <summary>
        /// Framework version chosen by AssignVSProjectTargetFrameworkEnum.
        /// ExtractSystemReferences25 adds System.Core to the namespace set when this version is
        /// none of None, Version2 and Version3.
        /// </summary>
        internal static NetFrameworkVersion _vsProjectTargetFrameworkVersion = NetFrameworkVersion.None;
        /// <summary>
        /// _vsTargetFrameworkAssigned copies the vsProject flag of the last
        /// AssignVSProjectTargetFrameworkEnum call, and _vsTargetFrameworkAssignmentFailed holds
        /// its negation. InitializeFromVisualStudioProject sets both to false.
        /// </summary>
        internal static bool _vsTargetFrameworkAssigned = false;
        internal static bool _vsTargetFrameworkAssignmentFailed = false;

        #region Initialize / Clear

        /// <summary>
        /// Resets only the namespace set and the two XAML flags. The Visual Studio framework fields
        /// survive and are reset separately by InitializeFromVisualStudioProject, so a version
        /// assigned before an extraction is still seen by it.
        /// </summary>
        internal static void Initialize()
        {
            _systemNameSpaces.Clear();
            _xamlLanguage = false; 
            _xamlLibrary = false; 
        }

        /// <summary>
        /// Membership test that ignores case: the argument is lower-cased to match how entries are
        /// stored, so "System.Xml" and "system.xml" give the same answer. A null name throws
        /// NullReferenceException from ToLower.
        /// </summary>
        internal static bool Contains(string name)
        {
            return _systemNameSpaces.Contains(name.ToLower());
        }

        /// <summary>
        /// Stores the lower-cased name once, so names that differ only in case share one entry. As
        /// in Contains, a null name throws from ToLower.
        /// </summary>
        internal static void Add(string name)
        {
            if (!_systemNameSpaces.Contains(name.ToLower()))
            {
                _systemNameSpaces.Add(name.ToLower());
            }
        }

        /// <summary>
        /// Returns the framework fields to their unassigned state: no version, not assigned, not
        /// failed. Initialize leaves these fields alone, so without this call a version assigned
        /// for one project stays in place for the next.
        /// </summary>
        internal static void InitializeFromVisualStudioProject()
        {
            _vsProjectTargetFrameworkVersion = NetFrameworkVersion.None;
            _vsTargetFrameworkAssigned = false;
            _vsTargetFrameworkAssignmentFailed = false;
        }

        /// <summary>
        /// Derives the framework version from raw project-file text using substring tests, and the
        /// first test that matches wins. When vsProject is false, the version is None, the assigned
        /// flag is false and the failed flag is true. When vsProject is true, some version is
        /// always chosen, with Version2 as the fallback.
        /// </summary>
        internal static void AssignVSProjectTargetFrameworkEnum(string programText, bool vsProject)
        {
            _vsTargetFrameworkAssigned = vsProject;
            _vsTargetFrameworkAssignmentFailed = vsProject ? false : true;

            if (vsProject)
            {
                // The order of the tests decides the cases that overlap.
                // TargetFrameworkVersion>v4.0 is tested before the broader v4. prefix, so v4.0
                // gives Version4, while values such as v4.5 or v4.6.1 fail that test and fall
                // through to Version4p5.
                if (programText.Contains("TargetFrameworkVersion>v2.0"))
                {
                    _vsProjectTargetFrameworkVersion = NetFrameworkVersion.Version2;

                }
                else if (programText.Contains("TargetFrameworkVersion>v3.0"))
                {
                    _vsProjectTargetFrameworkVersion = NetFrameworkVersion.Version3;

                }
                else if (programText.Contains("TargetFrameworkVersion>v3.5"))
                {
                    _vsProjectTargetFrameworkVersion = NetFrameworkVersion.Version3p5;
                }
                else if (programText.Contains("TargetFrameworkVersion>v4.0"))
                {
                    _vsProjectTargetFrameworkVersion = NetFrameworkVersion.Version4;
                }
                else if (programText.Contains("TargetFrameworkVersion>v4."))
                {
                    _vsProjectTargetFrameworkVersion = NetFrameworkVersion.Version4p5;
                }
                else if (programText.Contains("ToolsVersion=\"4"))
                {
                    // ToolsVersion is consulted only when no TargetFrameworkVersion marker matched
                    // at all. A ToolsVersion starting with 4 maps to Version4, and one starting
                    // with 3 maps to Version3p5.
                    _vsProjectTargetFrameworkVersion = NetFrameworkVersion.Version4;
                }
                else if (programText.Contains("ToolsVersion=\"3"))
                {
                    _vsProjectTargetFrameworkVersion = NetFrameworkVersion.Version3p5;
                }
                else
                {
                    // Text with no marker of either kind ends up here as Version2. So does an
                    // unmatched TargetFrameworkVersion with no ToolsVersion of 3 or 4.
                    _vsProjectTargetFrameworkVersion = NetFrameworkVersion.Version2;
                }
            }
            else
            {
                _vsProjectTargetFrameworkVersion = NetFrameworkVersion.None;
            }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Decodes a fixed set of percent escapes found in encoded folder names: quote, both
        /// parentheses, semicolon, at sign, dollar and percent. %25 is replaced last, so the text
        /// is decoded only once: "A%2527B" survives the earlier replacements and ends as "A%27B",
        /// not "A'B". Matching is case-sensitive, so "%3B" stays as it is, and other escapes such
        /// as %20 are left alone.
        /// </summary>
        internal static string FixFolderName(string projectName)
        {
            return projectName.Replace("%27", "'").Replace("%28", "(").Replace("%29", ")").Replace("%3b", ";").Replace("%40", "@").Replace("%24", "$").Replace("%25", "%");
        }

        /// <summary>
        /// Deletes the copies written for a conversion, pairing convertedFilenames[i] with
        /// relProjectPath[i], so relProjectPath needs at least as many entries. Each target path is
        /// rebuilt by FullPath from the bare file name, with create false so that no folders are
        /// made. Targets that no longer exist are skipped, and folders are left in place.
        /// </summary>
        internal static void UndoChanges(List<string> convertedFilenames, string targetPath, List<string> relProjectPath)
        {
            for (int i = 0; i < convertedFilenames.Count; i++)
            {
                string targetFilename = FullPath(Path.GetFileName(convertedFilenames[i]), targetPath, relProjectPath[i], false);
                if (File.Exists(targetFilename))
                {
                    File.Delete(targetFilename);
                }
            }
        }

        /// <summary>
        /// Looks for the newest build of fileName in up to six output folders under path (obj,
        /// obj\Debug, obj\Release, bin, bin\Debug and bin\Release) and registers it through
        /// ReferenceResolver.AddSystemAssemblyPath. Returns true only when that call reports
        /// inAssemblyCache. An empty path, no candidate file or a negative report all return false,
        /// and the caller then moves on to its next fallback.
        /// </summary>
        private static bool AttemptRecentDebugReference(string path, string assemblyName, string fileName, List<SystemReferenceItem> systemReference)
        {
            if (path.Length > 0)
            {
                string recentAssemblyPath = "";
                string objPath = path + "\\obj";
                // The Debug and Release subfolders are checked only inside an existing obj, and
                // the same holds for bin below. recentAssemblyPath carries the best candidate
                // through all six checks, and a later folder replaces it only when its file is
                // strictly newer.
                if (Directory.Exists(objPath))
                {
                    string tempPath = objPath + "\\" + fileName;
                    if (IsRecentBuild(tempPath, recentAssemblyPath))
                    {
                        recentAssemblyPath = tempPath;
                    }
                    string objDebugPath = path + "\\obj\\Debug";
                    if (Directory.Exists(objDebugPath))
                    {
                        tempPath = objDebugPath + "\\" + fileName;
                        if (IsRecentBuild(tempPath, recentAssemblyPath))
                        {
                            recentAssemblyPath = tempPath;
                        }
                    }
                    string objReleasePath = path + "\\obj\\Release";
                    if (Directory.Exists(objReleasePath))
                    {
                        tempPath = objReleasePath + "\\" + fileName;
                        if (IsRecentBuild(tempPath, recentAssemblyPath))
                        {
                            recentAssemblyPath = tempPath;
                        }
                    }
                }
                string binPath = path + "\\bin";
                if (Directory.Exists(binPath))
                {
                    string tempPath = binPath + "\\" + fileName;
                    if (IsRecentBuild(tempPath, recentAssemblyPath))
                    {
                        recentAssemblyPath = tempPath;
                    }
                    string binDebugPath = path + "\\bin\\Debug";
                    if (Directory.Exists(binDebugPath))
                    {
                        tempPath = binDebugPath + "\\" + fileName;
                        if (IsRecentBuild(tempPath, recentAssemblyPath))
                        {
                            recentAssemblyPath = tempPath;
                        }
                    }
                    string binReleasePath = path + "\\bin\\Release";
                    if (Directory.Exists(binReleasePath))
                    {
                        tempPath = binReleasePath + "\\" + fileName;
                        if (IsRecentBuild(tempPath, recentAssemblyPath))
                        {
                            recentAssemblyPath = tempPath;
                        }
                    }
                }

                // An empty recentAssemblyPath means no candidate file existed in any of the
                // folders, so nothing is registered.
                if (recentAssemblyPath.Length > 0)
                {
                    bool inAssemblyCache;
                    ReferenceResolver.AddSystemAssemblyPath(recentAssemblyPath, assemblyName, systemReference, out inAssemblyCache, false);
                    if (inAssemblyCache)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Decides whether newAssemblyPath should replace the current best candidate. It returns
        /// false if the new file is missing, and true if there is no candidate yet, which an empty
        /// oldAssemblyPath signals. Otherwise it returns true only for a strictly later last-write
        /// time, so when obj and bin hold files with identical stamps, the obj copy found first
        /// stays.
        /// </summary>
        private static bool IsRecentBuild(string newAssemblyPath, string oldAssemblyPath)
        {
            if (File.Exists(newAssemblyPath))
            {
                if (oldAssemblyPath.Length == 0)
                {
                    return true;
                }
                else
                {
                    // Comparing UTC times keeps daylight-saving shifts from reordering two files.
                    DateTime newDate = File.GetLastWriteTimeUtc(newAssemblyPath);
                    DateTime recentDate = File.GetLastWriteTimeUtc(oldAssemblyPath);
                    if (newDate > recentDate)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Adds to referencePaths the folders listed in the first ReferencePath element of the
        /// project file. Any exception from reading or parsing is swallowed, so the list keeps
        /// whatever had been added before the failure.
        /// </summary>
        internal static void ExtractReferencePaths(string projectFilename, List<string> referencePaths)
        {
            try
            {
                string text;
                FilenameHelperClass.ReadFromFile(projectFilename, out text);
                int start = StringHelperClass.IndexOf(text, "<ReferencePath>");
                if (start > -1)
                {
                    int first = start + ("<ReferencePath>").Length;
                    int last = StringHelperClass.IndexOf(text, "</ReferencePath>", start);
                    // The closing tag is searched from the opening tag and must lie past its end.
                    // A missing closing tag gives -1, which fails this test and leaves the list
                    // unchanged.
                    if (last > first)
                    {
                        string paths = text.Substring(first, last - first).Trim();
                        if (paths.Length > 0)
                        {
                            foreach (string rawPath in StringUtilities.Split(paths, ';'))
                            {
                                // Entries are trimmed and lose trailing backslashes, so the same
                                // folder written with or without one is stored once. For example,
                                // "C:\Libs\ ; D:\Other" yields C:\Libs and D:\Other, and each is
                                // kept only if the folder exists and is not already listed.
                                string referencePath = rawPath.Trim().TrimEnd('\\');
                                if (Directory.Exists(referencePath) && !referencePaths.Contains(referencePath))
                                {
                                    referencePaths.Add(referencePath);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks that each relative folder can be placed under targetPath: the number of ".."
        /// occurrences in its relative path must stay below the separator count of targetPath. The
        /// first failure shows an error naming that file and returns false. An empty list returns
        /// true.
        /// </summary>
        internal static bool IsTargetPathLongEnough(string targetPath, List<string> convertedFilenames, List<string> relProjectPath)
        {
            // depth is the number of folder separators in the target path. For example,
            // "C:\Out\Proj" gives 2, and "/home/Out/Proj" 3.
            int depth = targetPath.Split('\\', Path.DirectorySeparatorChar).Length - 1;
            for (int i = 0; i < convertedFilenames.Count; i++)
            {
                // Example: C:\Out\Proj gives a depth of 2. A relative path of ..\..\Shared counts
                // 2, which is not below 2, so the check fails, while ..\Shared counts 1 and
                // passes.
                int parentCount = StringUtilities.CountOccurrences(relProjectPath[i], "..", false);
                if (parentCount >= depth)
                {
                    ConversionNotes.ShowError("The target path must be long enough to contain the relative paths of the converted files (original file: " + convertedFilenames[i] + ").");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shorter overload that passes null for both the extra and the linked lists.
        /// </summary>
        internal static void ExtractPostAddReference25(ref string projectText, string installDir, List<string> convertedFilenames, List<string> relProjectPath)
        {
            ExtractPostAddReference25(ref projectText, installDir, convertedFilenames, relProjectPath, null, null, null, null);
        }

        /// <summary>
        /// Forwards the linked lists and passes null for the extra lists.
        /// </summary>
        internal static void ExtractPostAddReference25(ref string projectText, string installDir, List<string> convertedFilenames, List<string> relProjectPath, List<string> linkedFilenames, List<string> linkedRelPaths)
        {
            ExtractPostAddReference25(ref projectText, installDir, convertedFilenames, relProjectPath, null, null, linkedFilenames, linkedRelPaths);
        }

        /// <summary>
        /// Scans an MSBuild project for Include attributes on item elements. For each listed file
        /// that exists under installDir and has the target extension, it appends the full path to
        /// convertedFilenames and the target-side relative folder to relProjectPath. projectText is
        /// passed by ref because RemoveCommentedItems rewrites it, and the caller receives the
        /// stripped text.
        /// </summary>
        internal static void ExtractPostAddReference25(ref string projectText, string installDir, List<string> convertedFilenames, List<string> relProjectPath, List<string> extraFilenames, List<string> extraRelPaths, List<string> linkedFilenames, List<string> linkedRelPaths)
        {
            ProjectReferencer.RemoveCommentedItems(ref projectText, "Include");

            int cur = -1;
            // Each search restarts just past the previous hit, so every Include= is visited once,
            // and the initial -1 makes the first search begin at index 0.
            while ((cur = StringUtilities.IndexOf(projectText, "Include=", cur + 1, false, false)) > -1)
            {
                string elementName = StringFunctions.GetLastWord(projectText.Substring(0, cur));
                // The word GetLastWord returns for the text before the attribute is taken as the
                // element name. Reference, Import, AppDesigner, ProjectReference and
                // BootstrapperPackage items do not list source files to copy, so they are skipped.
                if (elementName != "Reference" && elementName != "Import" && elementName != "AppDesigner" && elementName != "ProjectReference" && elementName != "BootstrapperPackage")
                {
                    // first points past "Include=" and one more character, the opening quote. The
                    // test below checks that this character really is a double quote, so a value
                    // written in single quotes is skipped.
                    int first = cur + ("Include=").Length + 1;
                    if (first - 1 == StringHelperClass.IndexOf(projectText, "\"", first - 1))
                    {
                        int last = StringHelperClass.IndexOf(projectText, "\"", first);
                        int length = last - first;
                        string includeValue = projectText.Substring(first, length);
                        // The attribute value is still XML-escaped, so "&amp;" is turned back into
                        // "&" before it is used as a file path.
                        includeValue = includeValue.Replace("&amp;", "&");
                        // One attribute may list several files separated by semicolons, and each
                        // is handled on its own. "&amp;" has already been unescaped for all of
                        // them.
                        foreach (string includeItem in includeValue.Split(';'))
                        {
                            string relfilename = includeItem.Trim();
                            string absDirectory = "";
                            string relDirectory = "";
                            // Splitting at the last backslash separates the folder from the file
                            // name. For example, Forms\Main.cs under C:\Src gives relDirectory
                            // Forms, relfilename Main.cs and absDirectory C:\Src\Forms. A name
                            // without a backslash lives directly in installDir, with an empty
                            // relDirectory.
                            int lastSlash = StringHelperClass.LastIndexOf(relfilename, "\\");
                            if (lastSlash > -1)
                            {
                                relDirectory = relfilename.Substring(0, lastSlash);
                                relfilename = relfilename.Substring(lastSlash + 1);
                                absDirectory = installDir + "\\" + relDirectory;
                            }
                            else
                            {
                                absDirectory = installDir;
                            }

                            string targetfilename = "";
                            // Checking for a trailing backslash avoids a doubled separator when
                            // installDir itself ends in one and the item has no folder.
                            if (StringHelperClass.EndsWith(absDirectory, "\\"))
                            {
                                targetfilename = absDirectory + relfilename;
                            }
                            else
                            {
                                targetfilename = absDirectory + "\\" + relfilename;
                            }
                            // If the literal path does not exist, the percent escapes are decoded
                            // in both the full path and the relative folder, so Lib%28old%29\A.cs
                            // becomes Lib(old)\A.cs. The decoded path is tested again below, and
                            // if it still does not exist the item is dropped.
                            if (!File.Exists(targetfilename))
                            {
                                targetfilename = FixFolderName(targetfilename);
                                relDirectory = FixFolderName(relDirectory);
                            }

                            string targetRelDirectory = relDirectory;
                            // For VB-to-C# or C#-to-VB conversion, the properties folder is
                            // renamed in the target relative folder only. VB's My Project and C#'s
                            // Properties are swapped, both as a whole folder and as a leading path
                            // such as My Project\Resources. The source path is not changed, so the
                            // file is still read from its original folder.
                            if (Globals.sourceLanguage == CodeType.VBCode && Globals.targetLanguage == CodeType.CSharpCode)
                            {
                                if (targetRelDirectory == "My Project")
                                {
                                    targetRelDirectory = "Properties";
                                }
                                else if (StringHelperClass.StartsWith(targetRelDirectory, "My Project\\"))
                                {
                                    targetRelDirectory = targetRelDirectory.Replace("My Project\\", "Properties\\");
                                }
                            }
                            else if (Globals.sourceLanguage == CodeType.CSharpCode && Globals.targetLanguage == CodeType.VBCode)
                            {
                                if (targetRelDirectory == "Properties")
                                {
                                    targetRelDirectory = "My Project";
                                }
                                else if (StringHelperClass.StartsWith(targetRelDirectory, "Properties\\"))
                                {
                                    targetRelDirectory = targetRelDirectory.Replace("Properties\\", "My Project\\");
                                }
                            }

                            // Only files that exist and have Globals.targetExtension are kept. The
                            // two Add calls keep the lists paired by index.
                            if (File.Exists(targetfilename) && StringUtilities.HasExtension(relfilename, Globals.targetExtension, true, false))
                            {
                                convertedFilenames.Add(targetfilename);
                                relProjectPath.Add(targetRelDirectory);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the namespace set and systemReference from the text of an MSBuild project.
        /// Reference and COMReference items go through ExtractSystemReference. ProjectReference
        /// items are resolved to a built DLL or, failing that, recorded by project name.
        /// referencePaths is probed first for each plain reference, so it should already hold the
        /// project's ReferencePath folders.
        /// </summary>
        internal static void ExtractSystemReferences25(string installDir, string projectText, List<SystemReferenceItem> systemReference, List<string> referencePaths)
        {
            // Initialize clears the namespace set and the XAML flags from any earlier run. It
            // keeps the framework fields that the next test reads.
            Initialize();
            try
            {
                // System.Core is recorded whenever a Visual Studio framework version newer than
                // 3.0 was assigned, whether or not the project file lists it.
                if (_vsTargetFrameworkAssigned && _vsProjectTargetFrameworkVersion != NetFrameworkVersion.None && _vsProjectTargetFrameworkVersion != NetFrameworkVersion.Version2 && _vsProjectTargetFrameworkVersion != NetFrameworkVersion.Version3 && !_systemNameSpaces.Contains("System.Core".ToLower()))
                {
                    _systemNameSpaces.Add("System.Core".ToLower());
                }

                // These are plain substring tests on the whole project text, so a match anywhere,
                // including a comment or a path, sets the flag.
                _xamlLanguage = StringHelperClass.IndexOf(projectText, "WindowsXaml") > -1;
                if (!_xamlLanguage)
                {
                    _xamlLibrary = StringHelperClass.IndexOf(projectText, "WindowsBase") > -1 || StringHelperClass.IndexOf(projectText, "PresentationCore") > -1 || StringHelperClass.IndexOf(projectText, "PresentationFramework") > -1;
                }

                // The Reference, COMReference and ProjectReference passes are separate scans over
                // the full text. All assembly references are therefore handled before any COM
                // reference, and both before any project reference.
                int cur = -1;
                while ((cur = StringUtilities.IndexOf(projectText, "<Reference Include", cur + 1, false, false)) > -1)
                {
                    ExtractSystemReference(projectText, cur, false, installDir, referencePaths, systemReference);
                }

                int comCur = -1;
                while ((comCur = StringUtilities.IndexOf(projectText, "<COMReference Include", comCur + 1, false, false)) > -1)
                {
                    ExtractSystemReference(projectText, comCur, true, installDir, referencePaths, systemReference);
                }

                // cur is reused, starting again from -1, for the third scan. Each ProjectReference
                // is cut out up to its closing tag; one with no closing tag, or with no non-empty
                // Name element, adds nothing.
                cur = -1;
                while ((cur = StringUtilities.IndexOf(projectText, "<ProjectReference Include", cur + 1, false, false)) > -1)
                {
                    int next = StringUtilities.IndexOf(projectText, "</ProjectReference>", cur, false, false);
                    if (next != -1)
                    {
                        string projectReference = projectText.Substring(cur, next - cur);

                        int count = StringUtilities.IndexOf(projectReference, "<Name>", 0, false, false);
                        if (count != -1)
                        {
                            int count2 = StringUtilities.IndexOf(projectReference, "</Name>", count, false, false);
                            if (count2 != -1)
                            {
                                int nameStart = count + ("<Name>").Length;
                                string name = projectReference.Substring(nameStart, count2 - nameStart);
                                if (name.Length != 0)
                                {
                                    string dllName = name + ".dll";

                                    // The first double-quoted value in the element is its Include
                                    // path, because the element text begins with <ProjectReference
                                    // Include. For a path containing .., the folder part is
                                    // resolved against installDir by
                                    // FilenameHelperClass.getProjectDirectory, and the file name
                                    // is kept.
                                    int firstQuote = StringHelperClass.IndexOf(projectReference, "\"");
                                    if (firstQuote > -1)
                                    {
                                        int lastQuote = StringHelperClass.IndexOf(projectReference, "\"", firstQuote + 1);
                                        if (lastQuote > -1)
                                        {
                                            int length = lastQuote - firstQuote - 1;
                                            string assemblyPath = projectReference.Substring(firstQuote + 1, length);
                                            if (assemblyPath.Contains(".."))
                                            {
                                                int count3 = StringHelperClass.LastIndexOf(assemblyPath, "\\");
                                                if (count3 > -1)
                                                {
                                                    string firstRelDir = assemblyPath.Substring(0, count3);
                                                    string lastRelDir = assemblyPath.Substring(count3 + 1);
                                                    string projectDir = FilenameHelperClass.getProjectDirectory(installDir, firstRelDir);
                                                    assemblyPath = projectDir + "\\" + lastRelDir;
                                                }
                                            }
                                            // If the referenced project file exists, its
                                            // AssemblyName overrides the default Name plus ".dll".
                                            // For example, Name Lib with AssemblyName Shared.Lib
                                            // probes for Shared.Lib.dll, while name stays Lib for
                                            // registration.
                                            if (File.Exists(assemblyPath))
                                            {
                                                string text;
                                                FilenameHelperClass.ReadFromFile(assemblyPath, out text);
                                                int count4 = StringHelperClass.IndexOf(text, "<AssemblyName>");
                                                if (count4 > -1)
                                                {
                                                    int count5 = StringHelperClass.IndexOf(text, "</AssemblyName", count4);
                                                    if (count5 > -1)
                                                    {
                                                        int assemblyNameStart = count4 + ("<AssemblyName>").Length;
                                                        dllName = text.Substring(assemblyNameStart, count5 - assemblyNameStart).Trim() + ".dll";
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Resolution stops at the first step whose
                                    // AddSystemAssemblyPath call reports inAssemblyCache. The
                                    // steps are the newest build output under installDir, then
                                    // ReferenceResolver.DllFolder when it is set and exists, then
                                    // the path from TorbeLio.LastResolvedAssemblyPath. Each
                                    // continue moves straight on to the next ProjectReference.
                                    if (!AttemptRecentDebugReference(installDir, name, dllName, systemReference))
                                    {
                                        if (ReferenceResolver.DllFolder.Length > 0 && Directory.Exists(ReferenceResolver.DllFolder))
                                        {
                                            string assemblyPath = ReferenceResolver.DllFolder + "\\" + dllName;
                                            bool inAssemblyCache;
                                            ReferenceResolver.AddSystemAssemblyPath(assemblyPath, name, systemReference, out inAssemblyCache, false);
                                            if (inAssemblyCache)
                                            {
                                                continue;
                                            }
                                        }

                                        string resolvedAssemblyPath = TorbeLio.LastResolvedAssemblyPath(installDir, name);
                                        if (resolvedAssemblyPath.Length > 0)
                                        {
                                            bool inAssemblyCache;
                                            ReferenceResolver.AddSystemAssemblyPath(resolvedAssemblyPath, name, systemReference, out inAssemblyCache, false);
                                            if (inAssemblyCache)
                                            {
                                                continue;
                                            }
                                        }

                                        // No step succeeded, so the reference is appended with
                                        // only _projectName set.
                                        SystemReferenceItem systemReferenceItem = new SystemReferenceItem();
                                        systemReferenceItem._projectName = name;
                                        systemReference.Add(systemReferenceItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // The finally block resets the status display even when parsing throws, and the
                // exception still propagates to the caller.
                StatusManager.Instance.SetStatus(false, "", false);
            }
        }

        /// <summary>
        /// Handles one Reference or COMReference element whose tag starts at count. Framework
        /// assemblies are only recorded in the namespace set, and strong-named system assemblies
        /// are ignored. Anything else is probed as a DLL in referencePaths, the build folders,
        /// DllFolder and the last resolved path. If all of these fail, it is appended to
        /// systemReference unless IsSystemAssembly accepts its short name.
        /// </summary>
        private static void ExtractSystemReference(string projectText, int count, bool com, string installDir, List<string> referencePaths, List<SystemReferenceItem> systemReference)
        {
            string projectRef;
            if (com)
            {
                projectRef = SystemReferencer.getSystemReference(projectText, "<COMReference Include", count);
            }
            else
            {
                projectRef = SystemReferencer.getSystemReference(projectText, "<Reference Include", count);
            }

            // For a framework assembly only the simple name before the first comma is stored, so
            // "System.Data, Culture=neutral" is recorded as system.data.
            if (ReferenceResolver.IsFrameworkAssembly(projectRef))
            {
                string tlName;
                int comma = StringHelperClass.IndexOf(projectRef, ',');
                if (comma > -1)
                {
                    tlName = projectRef.Substring(0, comma).TrimEnd();
                }
                else
                {
                    tlName = projectRef;
                }

                if (!_systemNameSpaces.Contains(tlName.ToLower()))
                {
                    _systemNameSpaces.Add(tlName.ToLower());
                }
                return;
            }
            else if (ReferenceResolver.IsStrongName(projectRef) && ReferenceResolver.IsSystemAssembly(projectRef, com))
            {
                // A strong-named assembly that ReferenceResolver also treats as a system assembly
                // needs no entry at all.
                return;
            }

            // Other references are cut to their simple name, which becomes the file to probe. For
            // example, "MyLib, Culture=neutral" becomes MyLib.dll, and the COM reference MyCom
            // becomes Interop.MyCom.dll, while both are registered under their simple name.
            int firstComma = StringHelperClass.IndexOf(projectRef, ',');
            if (firstComma > -1)
            {
                projectRef = projectRef.Substring(0, firstComma).Trim();
            }
            string assemblyNameRaw;
            if (com)
            {
                assemblyNameRaw = "Interop." + projectRef + ".dll";
            }
            else
            {
                assemblyNameRaw = projectRef + ".dll";
            }

            // The ReferencePath folders are tried in list order, and the first one that
            // AddSystemAssemblyPath reports as inAssemblyCache ends the search for this reference.
            bool gacAssembly = false;
            foreach (string projectDir in referencePaths)
            {
                string filepath = projectDir + "\\" + assemblyNameRaw;
                bool inAssemblyCache;
                ReferenceResolver.AddSystemAssemblyPath(filepath, projectRef, systemReference, out inAssemblyCache, com);
                if (inAssemblyCache)
                {
                    gacAssembly = true;
                    break;
                }
            }
            if (gacAssembly)
            {
                return;
            }

            // Next come the newest build output under installDir, then DllFolder, then the last
            // resolved path, and the method returns at the first inAssemblyCache report.
            if (AttemptRecentDebugReference(installDir, projectRef, assemblyNameRaw, systemReference))
            {
                return;
            }
            
                if (ReferenceResolver.DllFolder.Length > 0 && Directory.Exists(ReferenceResolver.DllFolder))
                {
                    string assemblyPath = ReferenceResolver.DllFolder + "\\" + assemblyNameRaw;
                    bool inAssemblyCache;
                    ReferenceResolver.AddSystemAssemblyPath(assemblyPath, projectRef, systemReference, out inAssemblyCache, com);
                    if (inAssemblyCache)
                    {
                        return;
                    }
                }

                string resolvedAssemblyPath = TorbeLio.LastResolvedAssemblyPath(installDir, projectRef);
                if (resolvedAssemblyPath.Length > 0)
                {
                    bool inAssemblyCache;
                    ReferenceResolver.AddSystemAssemblyPath(resolvedAssemblyPath, projectRef, systemReference, out inAssemblyCache, com);
                    if (inAssemblyCache)
                    {
                        return;
                    }
                }

                // A reference that could not be located but that IsSystemAssembly accepts is
                // dropped. Only the rest become SystemReferenceItem entries with _referenceName
                // and the _com flag set.
                if (ReferenceResolver.IsSystemAssembly(projectRef, com))
                { return; }

                SystemReferenceItem systemReferenceItem = new SystemReferenceItem();
                systemReferenceItem._referenceName = projectRef;
                systemReferenceItem._com = com;
                systemReference.Add(systemReferenceItem);
        }


        /// <summary>
        /// Shorter overload for the older project format that passes null for the extra and the
        /// linked lists.
        /// </summary>
        internal static void ExtractPostAddReference(ref string projectText, string installDir, List<string> convertedFilenames, List<string> relProjectPath)
        {
            ExtractPostAddReference(ref projectText, installDir, convertedFilenames, relProjectPath, null, null, null, null);
        }

        /// <summary>
        /// Forwards the linked lists and passes null for the extra lists.
        /// </summary>
        internal static void ExtractPostAddReference(ref string projectText, string installDir, List<string> convertedFilenames, List<string> relProjectPath, List<string> linkedFilenames, List<string> linkedRelPaths)
        {
            ExtractPostAddReference(ref projectText, installDir, convertedFilenames, relProjectPath, null, null, linkedFilenames, linkedRelPaths);
        }

        /// <summary>
        /// Walks the RELPATH = "..." entries of the older project format and appends each existing
        /// file with the target extension to convertedFilenames, with its relative folder in
        /// relProjectPath. Commented RelPath and Link entries are removed first. Link entries can
        /// also be rewritten below, which is why projectText is passed by ref.
        /// </summary>
        internal static void ExtractPostAddReference(ref string projectText, string installDir, List<string> convertedFilenames, List<string> relProjectPath, List<string> extraFilenames, List<string> extraRelPaths, List<string> linkedFilenames, List<string> linkedRelPaths)
        {
            ProjectReferencer.RemoveComment(ref projectText, "RelPath");
            ProjectReferencer.RemoveComment(ref projectText, "Link");

            int cur = -1;
            while ((cur = StringUtilities.IndexOf(projectText, "RELPATH = ", cur + 1, false, false)) > -1)
            {
                // first skips "RELPATH = " and the opening quote, and the value runs to the next
                // double quote.
                int first = cur + ("RELPATH = ").Length + 1;
                int last = StringHelperClass.IndexOf(projectText, "\"", first);
                int length = last - first;
                string relfilename = projectText.Substring(first, length);
                string absDirectory = "";
                string relDirectory = "";
                // A relative path that includes a folder is resolved under installDir as in the
                // MSBuild version. A bare file name may instead belong to a linked file, whose
                // real location comes from a LINK entry.
                int lastSlash = StringHelperClass.LastIndexOf(relfilename, "\\");
                if (lastSlash > -1)
                {
                    relDirectory = relfilename.Substring(0, lastSlash);
                    relfilename = relfilename.Substring(lastSlash + 1);
                    absDirectory = installDir + "\\" + relDirectory;
                }
                else
                {
                    // The file counts as linked when a LINK = entry appears before the next
                    // RELPATH = entry, or when no later RELPATH exists. For example, RELPATH =
                    // "A.cs" followed by LINK = "..\Shared\A.cs" and then the next RELPATH sets
                    // error to true, and the folder ..\Shared is resolved.
                    int nextRelPath = StringUtilities.IndexOf(projectText, "RELPATH = ", cur + 1, false, false);
                    int nextLink = StringUtilities.IndexOf(projectText, "LINK = ", cur, false, false);
                    bool error = false;
                    if (nextLink > -1)
                    {
                        if (nextRelPath == -1)
                        {
                            error = true;
                        }
                        else if (nextLink < nextRelPath)
                        {
                            error = true;
                        }

                        if (error)
                        {
                            int first2 = nextLink + ("LINK = ").Length + 1;
                            int last2 = StringHelperClass.IndexOf(projectText, "\"", first2);
                            int length2 = last2 - first2;
                            string link = projectText.Substring(first2, length2);
                            // The folder part of the link, everything before its last backslash,
                            // is resolved against installDir. relDirectory stays empty, so the
                            // file is placed at the top of the relative tree.
                            int first3 = StringHelperClass.LastIndexOf(link, "\\");
                            string linkName = link.Substring(0, first3);
                            absDirectory = FilenameHelperClass.getProjectDirectory(installDir, linkName);
                            if (Globals.sourceLanguage == CodeType.VBCode)
                            {
                                // The text inserted right after LINK turns this entry into LINK
                                // FROM OLD VB PROJECT = (or the C# form), so later searches for
                                // "LINK = " skip it, and the next bare RELPATH cannot take the
                                // same link. The insertion lies after cur, so the RELPATH scan
                                // position does not shift.
                                projectText = projectText.Insert(nextLink + "LINK".Length, " FROM OLD VB PROJECT");
                            }
                            else if (Globals.sourceLanguage == CodeType.CSharpCode)
                            {
                                projectText = projectText.Insert(nextLink + "LINK".Length, " FROM OLD C# PROJECT");
                            }
                        }
                    }
                    // A bare file name with no link of its own is taken from installDir itself.
                    if (!error)
                    {
                        absDirectory = installDir;
                    }
                }

                string targetfilename = "";
                if (StringHelperClass.EndsWith(absDirectory, "\\"))
                {
                    targetfilename = absDirectory + relfilename;
                }
                else
                {
                    targetfilename = absDirectory + "\\" + relfilename;
                }
                // Applies the same existence and extension filter as the MSBuild version.
                // relDirectory is empty for both bare and linked names.
                if (File.Exists(targetfilename) && StringUtilities.HasExtension(relfilename, Globals.targetExtension, true, false))
                {
                    convertedFilenames.Add(targetfilename);
                    relProjectPath.Add(relDirectory);
                }
            }
        }

        /// <summary>
        /// Reads references from the References block of the older project format. Each
        /// &lt;Reference ... /&gt; is classed by its attributes: with AssemblyName it is an
        /// assembly, with Project but no Guid a project, with Guid but no Project a COM component.
        /// Other tags are ignored. All three kinds are probed in obj, then bin, then bin\Debug,
        /// then DllFolder, then the last resolved path.
        /// </summary>
        internal static void ExtractFromFilelistFile(string installDir, string text, List<SystemReferenceItem> systemReference)
        {
            Initialize();
            try
            {
                int cur;
                // Without an opening References tag and a later closing one, nothing is read,
                // although Initialize has already emptied the namespace set and the flags.
                cur = StringUtilities.IndexOf(text, "<References>", 0, false, false);
                if (cur == -1)
                { return; }
                int next = StringUtilities.IndexOf(text, "</References>", cur, false, false);
                if (next == -1)
                { return; }

                // Folder existence is checked once here and reused for every reference, and
                // bin\Debug counts only inside an existing bin. Unlike
                // AttemptRecentDebugReference, these probes take the first folder that succeeds
                // rather than the newest file.
                string binPath = installDir + "\\bin";
                bool binExists = Directory.Exists(binPath);
                string binDebugPath = installDir + "\\bin\\Debug";
                bool binDebugExists = binExists && Directory.Exists(binDebugPath);
                string objPath = installDir + "\\obj";
                bool objExists = Directory.Exists(objPath);

                // Only the References block is searched, and comment removal runs on this copy,
                // leaving text itself unchanged.
                string fixedtext = text.Substring(cur, next - cur);

                ProjectReferencer.RemoveComment(ref fixedtext, "AssemblyName");
                ProjectReferencer.RemoveComment(ref fixedtext, "Name");

                int cur2 = -1;
                while ((cur2 = StringUtilities.IndexOf(fixedtext, "<Reference", cur2 + 1, false, false)) > -1)
                {
                    // Each element is taken up to the next "/>", and a tag with no later "/>" is
                    // skipped.
                    int next2 = StringUtilities.IndexOf(fixedtext, "/>", cur2, false, false);
                    if (next2 != -1)
                    {
                        string tempbuf = fixedtext.Substring(cur2, next2 - cur2);
                        if (StringUtilities.IndexOf(tempbuf, "AssemblyName", 0, false, false) > -1)
                        {
                            string searchstring = "AssemblyName = \"";
                            int count4 = StringUtilities.IndexOf(tempbuf, searchstring, 0, false, false);
                            if (count4 > -1)
                            {
                                // The search string ends with the opening quote, so first lands on
                                // that quote, and the name runs up to the next quote. For example,
                                // AssemblyName = "System.Data" gives System.Data.
                                int first = count4 + searchstring.Length - 1;
                                int last = StringHelperClass.IndexOf(tempbuf, "\"", first + 1);
                                string name = tempbuf.Substring(first + 1, last - first - 1);

                                // Framework assemblies go into the namespace set with their whole
                                // value lower-cased, without the cut at a comma that
                                // ExtractSystemReference applies.
                                if (ReferenceResolver.IsFrameworkAssembly(name))
                                {
                                    {
                                        if (!_systemNameSpaces.Contains(name.ToLower()))
                                        {
                                            _systemNameSpaces.Add(name.ToLower());
                                        }
                                    }
                                    continue;
                                }
                                else if (ReferenceResolver.IsStrongName(name) && ReferenceResolver.IsSystemAssembly(name, false))
                                {
                                    // Strong-named system assemblies produce no entry.
                                    continue;
                                }
                                else
                                {
                                    // Other names keep only the part before the first comma, so
                                    // "MyLib, Culture=neutral" probes for MyLib.dll.
                                    int truncation = StringHelperClass.IndexOf(name, ',');
                                    if (truncation > -1)
                                    {
                                        name = name.Substring(0, truncation).Trim();
                                    }
                                    string filenameT = name + ".dll";

                                    bool inAssemblyCache;

                                    string assemblyPath;
                                    string resolvedAssemblyPath;
                                    if (objExists)
                                    {
                                        assemblyPath = objPath + "\\" + filenameT;
                                        ReferenceResolver.AddSystemAssemblyPath(assemblyPath, name, systemReference, out inAssemblyCache, false);
                                        if (inAssemblyCache)
                                        {
                                            continue;
                                        }
                                    }

                                    if (binExists)
                                    {
                                        assemblyPath = binPath + "\\" + filenameT;
                                        ReferenceResolver.AddSystemAssemblyPath(assemblyPath, name, systemReference, out inAssemblyCache, false);
                                        if (inAssemblyCache)
                                        {
                                            continue;
                                        }
                                        if (binDebugExists)
                                        {
                                            assemblyPath = binDebugPath + "\\" + filenameT;
                                            ReferenceResolver.AddSystemAssemblyPath(assemblyPath, name, systemReference, out inAssemblyCache, false);
                                            if (inAssemblyCache)
                                            {
                                                continue;
                                            }
                                        }
                                    }

                                    if (ReferenceResolver.DllFolder.Length > 0 && Directory.Exists(ReferenceResolver.DllFolder))
                                    {
                                        assemblyPath = ReferenceResolver.DllFolder + "\\" + filenameT;
                                        ReferenceResolver.AddSystemAssemblyPath(assemblyPath, name, systemReference, out inAssemblyCache, false);
                                        if (inAssemblyCache)
                                        {
                                            continue;
                                        }
                                    }

                                    resolvedAssemblyPath = TorbeLio.LastResolvedAssemblyPath(installDir, name);
                                    if (resolvedAssemblyPath.Length > 0)
                                    {
                                        ReferenceResolver.AddSystemAssemblyPath(resolvedAssemblyPath, name, systemReference, out inAssemblyCache, false);
                                        if (inAssemblyCache)
                                        {
                                            continue;
                                        }
                                    }

                                    // When every probe fails, the reference is reported only if
                                    // IsSystemAssembly rejects the name, with _referenceName set
                                    // and _com false.
                                    if (!ReferenceResolver.IsSystemAssembly(name, false))
                                    {
                                        SystemReferenceItem systemReferenceItem = new SystemReferenceItem();
                                        systemReferenceItem._referenceName = name;
                                        systemReferenceItem._com = false;
                                        systemReference.Add(systemReferenceItem);
                                    }
                                }
                            }
                        }
                        else if (StringUtilities.IndexOf(tempbuf, "Project", 0, false, false) > -1 && StringUtilities.IndexOf(tempbuf, "Guid", 0, false, false) == -1)
                        {
                            // Project references are named by their Name attribute, and the probe
                            // uses that name plus ".dll". If nothing is found, the entry carries
                            // _projectName instead of _referenceName.
                            string searchstring = "Name = \"";
                            int count4 = StringUtilities.IndexOf(tempbuf, searchstring, 0, false, false);
                            if (count4 > -1)
                            {
                                int first = count4 + searchstring.Length - 1;
                                int last = StringHelperClass.IndexOf(tempbuf, "\"", first + 1);
                                string name = tempbuf.Substring(first + 1, last - first - 1);
                                string filenameT = name + ".dll";

                                if (objExists)
                                {
                                    string objAssemblyPath = objPath + "\\" + filenameT;
                                    bool inAssemblyCache;
                                    ReferenceResolver.AddSystemAssemblyPath(objAssemblyPath, name, systemReference, out inAssemblyCache, false);
                                    if (inAssemblyCache)
                                    {
                                        continue;
                                    }
                                }

                                if (binExists)
                                {
                                    string binAssemblyPath = binPath + "\\" + filenameT;
                                    bool inAssemblyCache;
                                    ReferenceResolver.AddSystemAssemblyPath(binAssemblyPath, name, systemReference, out inAssemblyCache, false);
                                    if (inAssemblyCache)
                                    {
                                        continue;
                                    }
                                    if (binDebugExists)
                                    {
                                        binAssemblyPath = binDebugPath + "\\" + filenameT;
                                        ReferenceResolver.AddSystemAssemblyPath(binAssemblyPath, name, systemReference, out inAssemblyCache, false);
                                        if (inAssemblyCache)
                                        {
                                            continue;
                                        }
                                    }
                                }

                                if (ReferenceResolver.DllFolder.Length > 0 && Directory.Exists(ReferenceResolver.DllFolder))
                                {
                                    string assemblyPath = ReferenceResolver.DllFolder + "\\" + filenameT;
                                    bool inAssemblyCache;
                                    ReferenceResolver.AddSystemAssemblyPath(assemblyPath, name, systemReference, out inAssemblyCache, false);
                                    if (inAssemblyCache)
                                    {
                                        continue;
                                    }
                                }

                                string resolvedAssemblyPath = TorbeLio.LastResolvedAssemblyPath(installDir, name);
                                bool inAssemblyCache2;
                                if (resolvedAssemblyPath.Length > 0)
                                {
                                    ReferenceResolver.AddSystemAssemblyPath(resolvedAssemblyPath, name, systemReference, out inAssemblyCache2, false);
                                    if (inAssemblyCache2)
                                    {
                                        continue;
                                    }
                                }

                                SystemReferenceItem systemReferenceItem = new SystemReferenceItem();
                                systemReferenceItem._projectName = name;
                                systemReferenceItem._com = false;
                                systemReference.Add(systemReferenceItem);
                            }
                        }
                        else if (StringUtilities.IndexOf(tempbuf, "Project", 0, false, false) == -1 && StringUtilities.IndexOf(tempbuf, "Guid", 0, false, false) > -1)
                        {
                            string searchstring = "Name = \"";
                            int count4 = StringUtilities.IndexOf(tempbuf, searchstring, 0, false, false);
                            if (count4 > -1)
                            {
                                int first = count4 + searchstring.Length - 1;
                                int last = StringHelperClass.IndexOf(tempbuf, "\"", first + 1);
                                // COM references get Interop. put in front of the Name value
                                // before probing, so Name = "MyCom" looks for Interop.MyCom.dll.
                                // If that fails, it is reported as Interop.MyCom with _com true,
                                // and true is also passed to every AddSystemAssemblyPath call in
                                // this branch.
                                string name = "Interop." + tempbuf.Substring(first + 1, last - first - 1);
                                string filenameT = name + ".dll";

                                if (objExists)
                                {
                                    string objAssemblyPath = objPath + "\\" + filenameT;
                                    bool inAssemblyCache;
                                    ReferenceResolver.AddSystemAssemblyPath(objAssemblyPath, name, systemReference, out inAssemblyCache, true);
                                    if (inAssemblyCache)
                                    {
                                        continue;
                                    }
                                }

                                if (binExists)
                                {
                                    string binAssemblyPath = binPath + "\\" + filenameT;
                                    bool inAssemblyCache;
                                    ReferenceResolver.AddSystemAssemblyPath(binAssemblyPath, name, systemReference, out inAssemblyCache, true);
                                    if (inAssemblyCache)
                                    {
                                        continue;
                                    }
                                    if (binDebugExists)
                                    {
                                        binAssemblyPath = binDebugPath + "\\" + filenameT;
                                        ReferenceResolver.AddSystemAssemblyPath(binAssemblyPath, name, systemReference, out inAssemblyCache, true);
                                        if (inAssemblyCache)
                                        {
                                            continue;
                                        }
                                    }
                                }

                                if (ReferenceResolver.DllFolder.Length > 0 && Directory.Exists(ReferenceResolver.DllFolder))
                                {
                                    string assemblyPath = ReferenceResolver.DllFolder + "\\" + filenameT;
                                    bool inAssemblyCache;
                                    ReferenceResolver.AddSystemAssemblyPath(assemblyPath, name, systemReference, out inAssemblyCache, true);
                                    if (inAssemblyCache)
                                    {
                                        continue;
                                    }
                                }

                                string resolvedAssemblyPath = TorbeLio.LastResolvedAssemblyPath(installDir, name);
                                bool inAssemblyCache2;
                                if (resolvedAssemblyPath.Length > 0)
                                {
                                    ReferenceResolver.AddSystemAssemblyPath(resolvedAssemblyPath, name, systemReference, out inAssemblyCache2, true);
                                    if (inAssemblyCache2)
                                    {
                                        continue;
                                    }
                                }

                                SystemReferenceItem systemReferenceItem = new SystemReferenceItem();
                                systemReferenceItem._referenceName = name;
                                systemReferenceItem._com = true;
                                systemReference.Add(systemReferenceItem);
                            }
                        }
                    }
                }
            }
            finally
            {
                // As in ExtractSystemReferences25, the status is reset even if parsing throws, and
                // also after the early returns above.
                StatusManager.Instance.SetStatus(false, "", false);
            }
        }

        /// <summary>
        /// Builds the output path for a converted file. The file name goes through
        /// StringFunctions.GetReplacedWord with Globals.targetExtension and
        /// Globals.targetExtension1, then is placed under targetPath, or under targetPath\path when
        /// path is non-empty. For example, C:\Out with path Forms gives C:\Out\Forms\ plus the
        /// name. When create is true the folder is made first, and UndoChanges passes false.
        /// </summary>
        internal static string FullPath(string filename, string targetPath, string path, bool create)
        {
            string file = StringFunctions.GetReplacedWord(filename, Globals.targetExtension, Globals.targetExtension1, true, false, false);
            if (path == null || path.Length == 0)
            {
                return targetPath + "\\" + file;
            }
            else
            {
                string merge = targetPath + "\\" + path;
                if (create && !Directory.Exists(merge))
                {
                    Directory.CreateDirectory(merge);
                }
                return merge+"\\"+file;
            }
        }

        /// <summary>
        /// Returns the trimmed text between the first pair of double quotes after the first = that
        /// follows searchString at index, or an empty string when any of the three cannot be found.
        /// For example, &lt;Reference Include="System.Xml" /&gt; with searchString &lt;Reference
        /// Include gives System.Xml.
        /// </summary>
        internal static string getSystemReference(string str, string searchString, int index)
        {
            int firstEqualSign = StringHelperClass.IndexOf(str, '=', index + searchString.Length, 2);
            if (firstEqualSign > -1)
            {
                int firstQuote = StringHelperClass.IndexOf(str, "\"", firstEqualSign + 1, 2);
                if (firstQuote > -1)
                {
                    int lastQuote = StringHelperClass.IndexOf(str, "\"", firstQuote + 1);
                    if (lastQuote > -1)
                    {
                        string rawtext = str.Substring(firstQuote + 1, lastQuote - firstQuote - 1);
                        string result = rawtext.Trim();
                        return result;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Copies each file to parentFolder, or to parentFolder\relProjectPath[i] when that entry
        /// is non-empty, creating the folder if needed, so relProjectPath must be at least as long
        /// as filenames. Progress is reported per file. The progress bar is closed in finally even
        /// if a copy throws, and the exception then propagates. An empty list does nothing, not
        /// even touching the progress display.
        /// </summary>
        internal static void CopyFiles(List<string> filenames, string parentFolder, List<string> relProjectPath, CSThreadedClass progressForm, List<string> allLowerFilenames)
        {
            if (filenames.Count > 0)
            {
                try
                {
                    progressForm.updateProgressBar3(filenames.Count);
                    progressForm.updateMessage3("Copying:");

                    for (int i = 0; i < filenames.Count; i++)
                    {
                        string curFile = filenames[i];
                        progressForm.updateMessage4(curFile, i + 1);

                        FileInfo file = new FileInfo(curFile);
                        string fileDestination = "";
                        string localProjectPath = relProjectPath[i];
                        string relPath;
                        if (localProjectPath == null || localProjectPath.Length == 0)
                        {
                            fileDestination = parentFolder + "\\" + file.Name;
                            relPath = parentFolder;
                        }
                        else
                        {
                            relPath = parentFolder + "\\" + localProjectPath;
                            fileDestination = relPath + "\\" + file.Name;
                            if (!Directory.Exists(relPath))
                            {
                                Directory.CreateDirectory(relPath);
                            }
                        }

                        // When a list is supplied, each source path is appended to it upper-cased;
                        // a null list skips this step.
                        if (allLowerFilenames != null)
                        {
                            allLowerFilenames.Add(curFile.ToUpper());
                        }

                        FilenameHelperClass.WriteToFile(curFile, fileDestination);
                    }
                }
                finally
                {
                    progressForm.closeProgressBar3();
                }
            }
        }

        /// <summary>
        /// Replaces target\bin with a copy of source\bin. The old folder is deleted recursively
        /// first so that no leftover files remain, and the copy happens only if the source has a
        /// bin folder. Every exception is swallowed, so after a failure target\bin may be deleted,
        /// partly copied or untouched, and the caller gets no signal either way.
        /// </summary>
        internal static void CopyDebugDirectory(string source, string target)
        {
            try
            {
                if (Directory.Exists(target + "\\bin"))
                {
                    Directory.Delete(target + "\\bin", true);
                }

                if (Directory.Exists(source + "\\bin"))
                {
                    FilenameHelperClass.CopyDirectory(source + "\\bin", target + "\\bin");
                }
            }
            catch (Exception)
            {
            }
        }


        #endregion
    }
}
