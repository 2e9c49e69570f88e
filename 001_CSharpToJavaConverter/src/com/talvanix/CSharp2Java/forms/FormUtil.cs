/*
 * Scans project file text for the source files and assembly references a conversion needs, and
 * copies or removes project content in an output folder. The include scanners read Include=
 * attributes in MSBuild-style projects and RELPATH = attributes in the older format. Each listed
 * file that exists on disk becomes a full path plus a relative folder, appended in step to
 * parallel lists for code, page and other files, and the copy and delete routines later read those
 * lists back by index. The reference scanners work through each Reference, COMReference or
 * ProjectReference, try a fixed chain of folders through AssemblyResolver, and record any
 * reference that cannot be located as a bare AssemblyInProject in the caller's list. A static set
 * of lower-cased assembly names is shared by these calls and is cleared at the start of each
 * reference scan.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace com.talvanix.CSharp2Java.forms;

/// <summary>
/// A class to provide miscellaneous util functions for reading project files and copying project content.
/// </summary>
internal static class FormUtil
{
    /// <summary>
    /// Delegate taking a file name. A non-empty result is what classifies an included file as a web
    /// page in both include scanners. It is bound once, to ConverterUtil.IsWeb, in the static
    /// constructor.
    /// </summary>
    private static ASPFileType m_WebFileTypeResolver;
    /// <summary>
    /// Used as a case-insensitive set: keys are always stored lower-cased and values are always
    /// null. Both reference scans clear it first and record skipped assemblies here, and
    /// IsAProcessedAssemblyName reads it.
    /// </summary>
    private static Dictionary<string, string> m_ProcessedAssemblyNames;
    /// <summary>
    /// Runs once before the class is first used, so the set exists and the resolver delegate is
    /// bound before any scan.
    /// </summary>
    static FormUtil()
    {
        m_ProcessedAssemblyNames = new Dictionary<string, string>();
        m_WebFileTypeResolver = ConverterUtil.IsWeb;
    }
    /// <summary>
    /// Called at the start of DetermineReferencedAssemblies and
    /// DetermineReferencedAssembliesFromOldProject so that names from a previously scanned project
    /// do not carry over.
    /// </summary>
    internal static void ResetProcessedAssemblyNames()
    {
        FormUtil.m_ProcessedAssemblyNames.Clear();
    }
    /// <summary>
    /// Lower-cases the query to match how keys are stored, so "System.Data" and "system.data" are
    /// the same entry. A null name throws on ToLower.
    /// </summary>
    internal static bool IsAProcessedAssemblyName(string name)
    {
        return FormUtil.m_ProcessedAssemblyNames.ContainsKey(name.ToLower());
    }
    /// <summary>
    /// Uses Dictionary.Add, which throws ArgumentException if the lower-cased name is already
    /// present, so callers that may repeat a name must check IsAProcessedAssemblyName first. The
    /// reference scans use the indexer instead, which overwrites without throwing.
    /// </summary>
    internal static void AddProcessedAssemblyName(string name)
    {
        FormUtil.m_ProcessedAssemblyNames.Add(name.ToLower(), null);
    }
    /// <summary>
    /// Turns seven percent-escapes back into their characters. It is used when a path taken from a
    /// project file does not exist as written.
    /// </summary>
    internal static string ConvertSpecialChars(string text)
    {
        // %25 is replaced last so an escaped percent is decoded only once. "%2527" contains no
        // "%27", so it passes the earlier steps untouched and the final step yields "%27", not an
        // apostrophe. Only the lower-case form "%3b" is matched for the semicolon.
        return text.Replace("%27", "'").Replace("%28", "(").Replace("%29", ")").Replace("%3b", ";").Replace("%40", "@").Replace("%24", "$").Replace("%25", "%");
    }
    /// <summary>
    /// Removes the output copies of a set of project files. filePaths and relativeDirs are parallel
    /// lists, as filled by the include scanners: index i of one belongs to index i of the other,
    /// and relativeDirs must be at least as long as filePaths.
    /// </summary>
    internal static void DeletePreviouslyCopiedFiles(List<string> filePaths, string outputDir, List<string> relativeDirs)
    {
        for (var fileCtr = 0; fileCtr < filePaths.Count; fileCtr++)
        {
            var fi = new FileInfo(filePaths[fileCtr]);
            // The destination comes from GetProjectFileDestination, so it is the renamed target
            // file rather than the source name. createPath is false, so no folders are made while
            // deleting.
            var destinationFilePath = GetProjectFileDestination(fi.Name, outputDir, relativeDirs[fileCtr], false);
            // Missing destinations are ignored, so calling this against a fresh output folder does
            // nothing.
            if (File.Exists(destinationFilePath))
            {
                File.Delete(destinationFilePath);
            }
        }
    }
    /// <summary>
    /// Looks under a project folder for the most recently written copy of assemblyFilename among
    /// obj, obj\Debug, obj\Release, bin, bin\Debug and bin\Release, then hands that single path to
    /// AssemblyResolver. Returns true only if that resolver call reports a match. An empty
    /// assemblyDir, or no file in any of the six places, returns false without calling it.
    /// </summary>
    private static bool FindLatestBuiltAssembly(string assemblyDir, string name, string assemblyFilename, List<AssemblyInProject> assemblies)
    {
        if (assemblyDir.Length > 0)
        {
            // An empty bestPath means no candidate yet, which IsLaterAssemblyWrite treats as a
            // win, so the first existing file always becomes the best.
            var bestPath = "";
            // The Debug and Release subfolders are only checked when obj itself exists, and bin
            // below is handled the same way.
            var topLevelObjDir = assemblyDir + "\\obj";
            var exists = Directory.Exists(topLevelObjDir);
            if (exists)
            {
                var searchPath = topLevelObjDir + "\\" + assemblyFilename;
                if (FormUtil.IsLaterAssemblyWrite(searchPath, bestPath))
                {
                    bestPath = searchPath;
                }
                var debugObjDir = assemblyDir + "\\obj\\Debug";
                var debugExists = Directory.Exists(debugObjDir);
                if (debugExists)
                {
                    searchPath = debugObjDir + "\\" + assemblyFilename;
                    if (FormUtil.IsLaterAssemblyWrite(searchPath, bestPath))
                    {
                        bestPath = searchPath;
                    }
                }
                var releaseObjDir = assemblyDir + "\\obj\\Release";
                var releaseExists = Directory.Exists(releaseObjDir);
                if (releaseExists)
                {
                    searchPath = releaseObjDir + "\\" + assemblyFilename;
                    if (FormUtil.IsLaterAssemblyWrite(searchPath, bestPath))
                    {
                        bestPath = searchPath;
                    }
                }
            }
            // Candidates from bin compete with the obj winner by write time. A bin\Release copy
            // written after the obj\Debug copy replaces it, while an equal time keeps the
            // earlier-checked path because the comparison is strict.
            var topLevelBinDir = assemblyDir + "\\bin";
            var binExists = Directory.Exists(topLevelBinDir);
            if (binExists)
            {
                var search2Path = topLevelBinDir + "\\" + assemblyFilename;
                if (FormUtil.IsLaterAssemblyWrite(search2Path, bestPath))
                {
                    bestPath = search2Path;
                }
                var debugBinDir = assemblyDir + "\\bin\\Debug";
                var debugBinExists = Directory.Exists(debugBinDir);
                if (debugBinExists)
                {
                    search2Path = debugBinDir + "\\" + assemblyFilename;
                    if (FormUtil.IsLaterAssemblyWrite(search2Path, bestPath))
                    {
                        bestPath = search2Path;
                    }
                }
                var releaseBinDir = assemblyDir + "\\bin\\Release";
                var releaseBinExists = Directory.Exists(releaseBinDir);
                if (releaseBinExists)
                {
                    search2Path = releaseBinDir + "\\" + assemblyFilename;
                    if (FormUtil.IsLaterAssemblyWrite(search2Path, bestPath))
                    {
                        bestPath = search2Path;
                    }
                }
            }
            // Only the newest candidate is offered to the resolver. If it is rejected, older
            // copies in the other folders are not tried.
            if (bestPath.Length > 0)
            {
                AssemblyResolver.DetermineActualAssemblyPathFromFileType(bestPath, name, assemblies, out var found2, false);
                if (found2)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Returns true when theFilePath exists and either there is no best yet (empty string) or its
    /// UTC last-write time is strictly later than the best's. A missing theFilePath is always
    /// false.
    /// </summary>
    private static bool IsLaterAssemblyWrite(string theFilePath, string bestFilePath)
    {
        var exists = File.Exists(theFilePath);
        if (exists)
        {
            if (bestFilePath.Length == 0)
            {
                return true;
            }
            var theutc = File.GetLastWriteTimeUtc(theFilePath);
            var bestutc = File.GetLastWriteTimeUtc(bestFilePath);
            if (theutc > bestutc)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Adds the folders named in the project's ReferencePath element to refPaths, which
    /// ResolveReference later searches in list order. Any exception, including a failed read, is
    /// swallowed, and refPaths keeps whatever was added before it.
    /// </summary>
    internal static void AddProjectReferencePathsFromProject(string projFile, List<string> refPaths)
    {
        try
        {
            var xmlCode = "";
            FileUtil.ReadXmlCode(projFile, out xmlCode);
            // Plain text search, so only the first ReferencePath element is read.
            var refPathStart = xmlCode.IndexOf("<ReferencePath>");
            if (refPathStart > -1)
            {
                var refPathFrom = refPathStart + ("<ReferencePath>".Length);
                // The closing tag must lie after the opening text. An empty or missing element
                // adds nothing.
                var refPathTo = xmlCode.IndexOf("</ReferencePath>", refPathStart);
                if (refPathTo > refPathFrom)
                {
                    var refPathsString = xmlCode.Substring(refPathFrom, refPathTo - refPathFrom).Trim();
                    if (refPathsString.Length > 0)
                    {
                        foreach (var refPathUntrimmed in StringUtil.SplitString(refPathsString, ';'))
                        {
                            var refPathBeforeEdit = refPathUntrimmed.Trim();
                            // Trailing backslashes are removed so "C:\libs\" and "C:\libs" become
                            // one entry and later joins with a backslash do not double it. A
                            // folder that does not exist, or that is already in the list by exact
                            // case-sensitive match, is skipped.
                            var refPath = refPathBeforeEdit.TrimEnd('\\');
                            if (Directory.Exists(refPath) && !refPaths.Contains(refPath))
                            {
                                refPaths.Add(refPath);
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
    /// Collects code files only: page and other files are dropped because their lists are null.
    /// </summary>
    internal static void AddIncludedFilePaths(ref string code, string outputDir, List<string> codeFilePaths, List<string> codeRelativeFolders)
    {
        FormUtil.AddIncludedFilePaths(ref code, outputDir, codeFilePaths, codeRelativeFolders, null, null, null, null);
    }
    /// <summary>
    /// Collects code and other files without a page list, so web, XAML and RESX files fall through
    /// to the other list.
    /// </summary>
    internal static void AddIncludedFilePaths(ref string code, string outputDir, List<string> codeFilePaths, List<string> codeRelativeFolders, List<string> otherFilePaths, List<string> otherRelativeFolders)
    {
        FormUtil.AddIncludedFilePaths(ref code, outputDir, codeFilePaths, codeRelativeFolders, null, null, otherFilePaths, otherRelativeFolders);
    }
    /// <summary>
    /// Finds each Include= attribute in project XML and files every included path that exists under
    /// outputDir into the code, page or other lists. Each path is appended together with its
    /// relative folder, so the path and folder lists stay parallel. code is passed by ref because
    /// the spacing pass may rewrite it.
    /// </summary>
    internal static void AddIncludedFilePaths(ref string code, string outputDir, List<string> codeFilePaths, List<string> codeRelativeFolders, List<string> pageFilePaths, List<string> pageRelativeFolders, List<string> otherFilePaths, List<string> otherRelativeFolders)
    {
        // Runs before the search because the loop matches the literal text "Include=" with nothing
        // between the attribute name and the equals sign.
        ProjectTextUtil.RemoveAttributeSpacing(ref code, "Include");
        var txtValIdx = -1;
        // Each search starts one past the previous hit, so every occurrence is visited once, and a
        // continue moves on to the next occurrence.
        while ((txtValIdx = StringUtil.IndexOfString(code, "Include=", txtValIdx + 1)) > -1)
        {
            // The word just before Include= is taken as the element name. Reference, Import,
            // AppDesigner and ProjectReference elements are not collected as files.
            var elementName = StringUtil.GetLastWord(code.Substring(0, txtValIdx));
            if (elementName == "Reference" || elementName == "Import" || elementName == "AppDesigner" || elementName == "ProjectReference")
            {
                continue;
            }
            // startIdx skips "Include=" and the opening quote. The check below requires that quote
            // to sit right after the equals sign, so unquoted or single-quoted values are skipped.
            var startIdx = txtValIdx + ("Include=".Length) + 1;
            var startIdx2 = code.IndexOf("\"", startIdx - 1);
            if (startIdx - 1 != startIdx2)
            {
                continue;
            }
            var quoteIdx = code.IndexOf("\"", startIdx);
            var quotesTextLen = quoteIdx - startIdx;
            var includePaths = code.Substring(startIdx, quotesTextLen);
            // Escaped ampersands are decoded so the path matches the file on disk. One attribute
            // may list several paths separated by semicolons.
            includePaths = includePaths.Replace("&amp;", "&");
            foreach (var includePathUntrimmed in includePaths.Split(';'))
            {
                var includePath = includePathUntrimmed.Trim();
                var basePath = "";
                var projRelSubDir = "";
                // The last backslash splits the path into a project-relative folder and a file
                // name. For example, "Forms\Main.cs" with outputDir "C:\out" gives projRelSubDir
                // "Forms", includePath "Main.cs" and fullyQualPath "C:\out\Forms\Main.cs". A bare
                // "Main.cs" goes straight under outputDir with an empty folder.
                var lastSlashInPath = includePath.LastIndexOf("\\");
                if (lastSlashInPath > -1)
                {
                    projRelSubDir = includePath.Substring(0, lastSlashInPath);
                    includePath = includePath.Substring(lastSlashInPath + 1);
                    basePath = outputDir + "\\" + projRelSubDir;
                }
                else
                {
                    basePath = outputDir;
                }
                var fullyQualPath = "";
                // Avoids a doubled separator when the base already ends in a backslash.
                if (basePath.EndsWith("\\", System.StringComparison.Ordinal))
                {
                    fullyQualPath = basePath + includePath;
                }
                else
                {
                    fullyQualPath = basePath + "\\" + includePath;
                }
                // If the path as written is missing, percent-escapes in both the full path and the
                // folder are decoded, and the later existence check runs on the decoded form.
                // includePath itself stays undecoded, and that is what the extension tests see.
                var isFile = File.Exists(fullyQualPath);
                if (!isFile)
                {
                    fullyQualPath = FormUtil.ConvertSpecialChars(fullyQualPath);
                    projRelSubDir = FormUtil.ConvertSpecialChars(projRelSubDir);
                }
                // The destination folder is renamed between "My Project" and "Properties" only
                // when converting between VB and C#. projRelSubDir keeps the source name, and that
                // is what the C++ branch records.
                var destRelSubDir = projRelSubDir;
                if (ConverterUtil.SourceLanguage == CodeLanguage.VBCode && ConverterUtil.TargetLanguage == CodeLanguage.CSharpCode)
                {
                    if (destRelSubDir == "My Project")
                    {
                        destRelSubDir = "Properties";
                    }
                    else if (destRelSubDir.StartsWith("My Project\\", System.StringComparison.Ordinal))
                    {
                        destRelSubDir = destRelSubDir.Replace("My Project\\", "Properties\\");
                    }
                }
                else if (ConverterUtil.SourceLanguage == CodeLanguage.CSharpCode && ConverterUtil.TargetLanguage == CodeLanguage.VBCode)
                {
                    if (destRelSubDir == "Properties")
                    {
                        destRelSubDir = "My Project";
                    }
                    else if (destRelSubDir.StartsWith("Properties\\", System.StringComparison.Ordinal))
                    {
                        destRelSubDir = destRelSubDir.Replace("Properties\\", "My Project\\");
                    }
                }
                // Entries that still do not exist after decoding are dropped without a record.
                if (!File.Exists(fullyQualPath))
                {
                    continue;
                }
                // Source-language files go to the code lists with no duplicate check, so a file
                // listed twice is added twice.
                if (StringUtil.IsStringInmList(includePath, ConverterUtil.SourceFileExtension, true, false))
                {
                    codeFilePaths.Add(fullyQualPath);
                    codeRelativeFolders.Add(destRelSubDir);
                    continue;
                }
                else if (ConverterUtil.TargetLanguage == CodeLanguage.CPlusCode)
                {
                    // For a C++ target every non-source file goes to the other list with the
                    // unrenamed source folder and is never treated as a page.
                    if (otherFilePaths != null)
                    {
                        otherFilePaths.Add(fullyQualPath);
                        otherRelativeFolders.Add(projRelSubDir);
                    }
                    continue;
                }
                // Targets other than C#, VB or C++ collect only code files.
                if (ConverterUtil.TargetLanguage != CodeLanguage.CSharpCode && ConverterUtil.TargetLanguage != CodeLanguage.VBCode)
                {
                    continue;
                }
                // Page tests run in order: web type from the resolver, then .XAML, then .RESX.
                // Each needs a page list, and all record the renamed destination folder.
                if (pageFilePaths != null && FormUtil.m_WebFileTypeResolver != null && FormUtil.m_WebFileTypeResolver(includePath).Length > 0)
                {
                    pageFilePaths.Add(fullyQualPath);
                    pageRelativeFolders.Add(destRelSubDir);
                }
                else if (pageFilePaths != null && StringUtil.IsStringInmList(includePath, ".XAML", true, false))
                {
                    pageFilePaths.Add(fullyQualPath);
                    pageRelativeFolders.Add(destRelSubDir);
                }
                else if (pageFilePaths != null && StringUtil.IsStringInmList(includePath, ".RESX", true, false))
                {
                    pageFilePaths.Add(fullyQualPath);
                    pageRelativeFolders.Add(destRelSubDir);
                }
                else if (otherFilePaths != null && (pageFilePaths == null || !pageFilePaths.Contains(fullyQualPath)) && !otherFilePaths.Contains(fullyQualPath))
                {
                    // Anything else goes to the other list unless the same full path is already in
                    // either list, so repeated includes of a content file yield one entry.
                    otherFilePaths.Add(fullyQualPath);
                    otherRelativeFolders.Add(destRelSubDir);
                }
            }
        }
    }
    /// <summary>
    /// Resolves the plain, COM and project references in MSBuild-style project text, in that order.
    /// Found files are handed to AssemblyResolver along with the assemblies list. References that
    /// are not located anywhere are added as a bare AssemblyInProject carrying only a name, and
    /// framework assemblies can end with no entry at all. refPaths is expected to hold the
    /// ReferencePath folders already.
    /// </summary>
    internal static void DetermineReferencedAssemblies(string projDir, string projCode, List<AssemblyInProject> assemblies, List<string> refPaths)
    {
        // Clears the shared processed set so this project's skipped names start fresh.
        FormUtil.ResetProcessedAssemblyNames();
        try
        {
            var refIdx = -1;
            // COM references are handled after all plain references, and both go through
            // ResolveReference.
            while ((refIdx = StringUtil.IndexOfString(projCode, "<Reference Include", refIdx + 1)) > -1)
            {
                FormUtil.ResolveReference(projCode, refIdx, false, projDir, refPaths, assemblies);
            }
            var comRefIdx = -1;
            while ((comRefIdx = StringUtil.IndexOfString(projCode, "<COMReference Include", comRefIdx + 1)) > -1)
            {
                FormUtil.ResolveReference(projCode, comRefIdx, true, projDir, refPaths, assemblies);
            }
            // Project references are parsed here because the file name has to come from the Name
            // element or the referenced project's own file.
            refIdx = -1;
            while ((refIdx = StringUtil.IndexOfString(projCode, "<ProjectReference Include", refIdx + 1)) > -1)
            {
                // A reference is processed only if a closing tag follows it. The text up to that
                // tag is searched for Name, and a missing or empty Name skips the reference.
                var refEndIdx = StringUtil.IndexOfString(projCode, "</ProjectReference>", refIdx);
                if (refEndIdx == -1)
                {
                    continue;
                }
                var refText = projCode.Substring(refIdx, refEndIdx - refIdx);
                var nameTagIdx = StringUtil.IndexOfString(refText, "<Name>", 0);
                if (nameTagIdx == -1)
                {
                    continue;
                }
                var nameEndTagIdx = StringUtil.IndexOfString(refText, "</Name>", nameTagIdx);
                if (nameEndTagIdx == -1)
                {
                    continue;
                }
                var nameContentStartPos = nameTagIdx + "<Name>".Length;
                var projectName = refText.Substring(nameContentStartPos, nameEndTagIdx - nameContentStartPos);
                if (projectName.Length == 0)
                {
                    continue;
                }
                // The default file name is the Name value plus .dll, so a project named Lib gives
                // Lib.dll. It is replaced below by the referenced project's AssemblyName when that
                // project file can be read.
                var fileName = projectName + ".dll";
                // The first quoted text in the block is taken as the path of the referenced
                // project file.
                var firstQuoteIdx = refText.IndexOf("\"");
                if (firstQuoteIdx > -1)
                {
                    var secondQuoteIdx = refText.IndexOf("\"", firstQuoteIdx + 1);
                    if (secondQuoteIdx > -1)
                    {
                        var refProjPath = refText.Substring(firstQuoteIdx + 1, secondQuoteIdx - firstQuoteIdx - 1);
                        // Only paths containing ".." are resolved against projDir. For example,
                        // "..\Lib\Lib.csproj" splits into "..\Lib" and "Lib.csproj", and the
                        // folder is resolved relative to projDir. Other relative paths are checked
                        // as they stand, which File.Exists resolves against the process's current
                        // folder.
                        if (refProjPath.Contains(".."))
                        {
                            var lastSlashIdx = refProjPath.LastIndexOf("\\");
                            if (lastSlashIdx > -1)
                            {
                                var relativeDir = refProjPath.Substring(0, lastSlashIdx);
                                var refProjFileName = refProjPath.Substring(lastSlashIdx + 1);
                                var absoluteDir = FileUtil.ResolveRelativePath(projDir, relativeDir);
                                refProjPath = absoluteDir + "\\" + refProjFileName;
                            }
                        }
                        if (File.Exists(refProjPath))
                        {
                            FileUtil.ReadXmlCode(refProjPath, out var refProjCode);
                            var assemblyNameStart = refProjCode.IndexOf("<AssemblyName>");
                            if (assemblyNameStart > -1)
                            {
                                // The content between the tags is trimmed, so whitespace around
                                // the name does not reach the file name.
                                var assemblyNameEnd = refProjCode.IndexOf("</AssemblyName", assemblyNameStart);
                                if (assemblyNameEnd > -1)
                                {
                                    var assemblyNameContentStart = assemblyNameStart + "<AssemblyName>".Length;
                                    fileName = refProjCode.Substring(assemblyNameContentStart, assemblyNameEnd - assemblyNameContentStart).Trim() + ".dll";
                                }
                            }
                        }
                    }
                }
                // Search order for project outputs: the newest build under the referencing
                // project's own folder, then the ad hoc folder, then the last path TorbeLio
                // returns for this project. The first success ends the search for this reference.
                if (FormUtil.FindLatestBuiltAssembly(projDir, projectName, fileName, assemblies))
                {
                    continue;
                }
                if (AssemblyResolver.AdhocAssemblyDirectory.Length > 0 && Directory.Exists(AssemblyResolver.AdhocAssemblyDirectory))
                {
                    var assemblyPath = AssemblyResolver.AdhocAssemblyDirectory + "\\" + fileName;
                    AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, projectName, assemblies, out var successAdhoc, false);
                    if (successAdhoc)
                    {
                        continue;
                    }
                }
                var lastResPath = TorbeLio.LastResolvedAssemblyPath(projDir, projectName);
                if (lastResPath.Length > 0)
                {
                    AssemblyResolver.DetermineActualAssemblyPathFromFileType(lastResPath, projectName, assemblies, out var successLastRes, false);
                    if (successLastRes)
                    {
                        continue;
                    }
                }
                // Nothing was found, so the entry records only ProjectName; AssemblyName is not
                // assigned here.
                var failedAssemblyInfo = new AssemblyInProject();
                failedAssemblyInfo.ProjectName = projectName;
                assemblies.Add(failedAssemblyInfo);
            }
        }
        finally
        {
            // Runs even when parsing throws, closing the readers held by
            // ConverterUtil.XmlReadersMgr. Exceptions still reach the caller, since there is no
            // catch.
            ConverterUtil.XmlReadersMgr.CloseXmlReaders(false, false);
        }
    }
    /// <summary>
    /// Resolves one Reference or COMReference starting at refIdx. The order is: skip list,
    /// framework check, refPaths in order, newest build under projDir, ad hoc folder, last
    /// remembered path, a second framework check, and finally a bare entry recording the failure.
    /// </summary>
    private static void ResolveReference(string projCode, int refIdx, bool isCom, string projDir, List<string> refPaths, List<AssemblyInProject> assemblies)
    {
        string assemblyName;
        if (isCom)
        {
            assemblyName = FormUtil.GetIncludeValue(projCode, "<COMReference Include", refIdx);
        }
        else
        {
            assemblyName = FormUtil.GetIncludeValue(projCode, "<Reference Include", refIdx);
        }
        // Skipped names are recorded through the indexer, which, unlike AddProcessedAssemblyName,
        // does not throw when the name is already there. This check sees the full Include text,
        // version details included.
        if (AssemblyResolver.IsSkippedAssembly(assemblyName))
        {
            FormUtil.m_ProcessedAssemblyNames[assemblyName.ToLower()] = null;
            return;
        }
        // Both framework tests must pass to return early here. Later, IsFrameworkAssembly alone is
        // asked again, after the name is shortened and every folder has failed.
        if (AssemblyResolver.IsAFrameworkAssembly(assemblyName) && AssemblyResolver.IsFrameworkAssembly(assemblyName, isCom))
        {
            return;
        }
        var commaIdx = assemblyName.IndexOf(',');
        if (commaIdx > -1)
        {
            assemblyName = assemblyName.Substring(0, commaIdx).Trim();
        }
        string fileName;
        if (isCom)
        {
            fileName = "Interop." + assemblyName + ".dll";
        }
        else
        {
            fileName = assemblyName + ".dll";
        }
        var foundInRefPaths = false;
        // refPaths are tried in list order, and the first folder where AssemblyResolver reports a
        // match wins. Unlike FindLatestBuiltAssembly, no write times are compared.
        foreach (var refPath in refPaths)
        {
            var assemblyPath = refPath + "\\" + fileName;
            AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, assemblyName, assemblies, out var foundMatch, isCom);
            if (foundMatch)
            {
                foundInRefPaths = true;
                break;
            }
        }
        if (foundInRefPaths)
        {
            return;
        }
        if (FormUtil.FindLatestBuiltAssembly(projDir, assemblyName, fileName, assemblies))
        {
            return;
        }
        if (AssemblyResolver.AdhocAssemblyDirectory.Length > 0 && Directory.Exists(AssemblyResolver.AdhocAssemblyDirectory))
        {
            var assemblyPath = AssemblyResolver.AdhocAssemblyDirectory + "\\" + fileName;
            AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, assemblyName, assemblies, out var successAdhoc, isCom);
            if (successAdhoc)
            {
                return;
            }
        }
        var lastResPath = TorbeLio.LastResolvedAssemblyPath(projDir, assemblyName);
        if (lastResPath.Length > 0)
        {
            AssemblyResolver.DetermineActualAssemblyPathFromFileType(lastResPath, assemblyName, assemblies, out var successLastRes, isCom);
            if (successLastRes)
            {
                return;
            }
        }
        if (AssemblyResolver.IsFrameworkAssembly(assemblyName, isCom))
        {
            return;
        }
        // Reached only when no folder matched and the shortened name is not a framework assembly.
        var failedAssemblyInfo = new AssemblyInProject();
        failedAssemblyInfo.AssemblyName = assemblyName;
        failedAssemblyInfo.IsComReference = isCom;
        assemblies.Add(failedAssemblyInfo);
    }
    /// <summary>
    /// Collects code files only; page and other files are dropped because their lists are null.
    /// </summary>
    internal static void AddRelPathFilePaths(ref string code, string outputDir, List<string> codeFilePaths, List<string> codeRelativeFolders)
    {
        FormUtil.AddRelPathFilePaths(ref code, outputDir, codeFilePaths, codeRelativeFolders, null, null, null, null);
    }
    /// <summary>
    /// Collects code and other files without a page list, so web files fall through to the other
    /// list.
    /// </summary>
    internal static void AddRelPathFilePaths(ref string code, string outputDir, List<string> codeFilePaths, List<string> codeRelativeFolders, List<string> otherFilePaths, List<string> otherRelativeFolders)
    {
        FormUtil.AddRelPathFilePaths(ref code, outputDir, codeFilePaths, codeRelativeFolders, null, null, otherFilePaths, otherRelativeFolders);
    }
    /// <summary>
    /// Older-project counterpart of AddIncludedFilePaths: finds each RELPATH = attribute and files
    /// existing paths into the code, page or other lists, again keeping the path and folder lists
    /// parallel. Unlike the Include scanner, it does no percent-decoding, no My Project/Properties
    /// renaming and no XAML or RESX check.
    /// </summary>
    internal static void AddRelPathFilePaths(ref string code, string outputDir, List<string> codeFilePaths, List<string> codeRelativeFolders, List<string> pageFilePaths, List<string> pageRelativeFolders, List<string> otherFilePaths, List<string> otherRelativeFolders)
    {
        // Both attributes are normalised first because the searches below match the literal forms
        // "RELPATH = " and "LINK = ".
        ProjectTextUtil.NormalizeAttributeSpacing(ref code, "RelPath");
        ProjectTextUtil.NormalizeAttributeSpacing(ref code, "Link");
        var relPathIdx = -1;
        while ((relPathIdx = StringUtil.IndexOfString(code, "RELPATH = ", relPathIdx + 1)) > -1)
        {
            // Skips the matched text and the opening quote; the value runs to the next quote.
            var startIdx = relPathIdx + "RELPATH = ".Length + 1;
            var quoteIdx = code.IndexOf("\"", startIdx);
            var relPath = code.Substring(startIdx, quoteIdx - startIdx);
            var basePath = "";
            var projRelSubDir = "";
            var lastSlashInPath = relPath.LastIndexOf("\\");
            if (lastSlashInPath > -1)
            {
                projRelSubDir = relPath.Substring(0, lastSlashInPath);
                relPath = relPath.Substring(lastSlashInPath + 1);
                basePath = outputDir + "\\" + projRelSubDir;
            }
            else
            {
                // A bare file name may come from a linked file. A LINK = found after this RELPATH
                // counts only if it comes before the next RELPATH, or if there is no next one, so
                // a link belonging to a later file is not applied here.
                var nextRelPathIdx = StringUtil.IndexOfString(code, "RELPATH = ", relPathIdx + 1);
                var linkIdx = StringUtil.IndexOfString(code, "LINK = ", relPathIdx);
                var isLink = false;
                if (linkIdx > -1)
                {
                    if (nextRelPathIdx == -1)
                    {
                        isLink = true;
                    }
                    else if (linkIdx < nextRelPathIdx)
                    {
                        isLink = true;
                    }
                    if (isLink)
                    {
                        var linkStartIdx = linkIdx + "LINK = ".Length + 1;
                        var linkQuoteIdx = code.IndexOf("\"", linkStartIdx);
                        var linkPath = code.Substring(linkStartIdx, linkQuoteIdx - linkStartIdx);
                        var linkLastSlash = linkPath.LastIndexOf("\\");
                        var linkDir = linkPath.Substring(0, linkLastSlash);
                        // A linked file is looked up in the link's folder, resolved relative to
                        // outputDir, and projRelSubDir stays empty.
                        basePath = FileUtil.ResolveRelativePath(outputDir, linkDir);
                        if (ConverterUtil.SourceLanguage == CodeLanguage.VBCode)
                        {
                            // Inserting text after "LINK" changes the attribute so it no longer
                            // matches "LINK = ", which means later searches skip it and each link
                            // is used once. Because code is passed by ref, the caller receives the
                            // edited text. The insertion lies after relPathIdx, so the loop
                            // position is unaffected.
                            code = code.Insert(linkIdx + "LINK".Length, " FROM OLD VB PROJECT");
                        }
                        else if (ConverterUtil.SourceLanguage == CodeLanguage.CSharpCode)
                        {
                            code = code.Insert(linkIdx + "LINK".Length, " FROM OLD C# PROJECT");
                        }
                    }
                }
                // Without a usable link, the file is looked for directly under outputDir.
                if (!isLink)
                {
                    basePath = outputDir;
                }
            }
            var fullyQualPath = "";
            if (basePath.EndsWith("\\", System.StringComparison.Ordinal))
            {
                fullyQualPath = basePath + relPath;
            }
            else
            {
                fullyQualPath = basePath + "\\" + relPath;
            }
            // Missing files are dropped without a record.
            if (!File.Exists(fullyQualPath))
            {
                continue;
            }
            // Code files are added with no duplicate check. For a C++ target everything else goes
            // to the other list. For C# or VB targets, web pages go to the page list and the rest
            // to the other list unless already present. Any other target keeps only code files.
            if (StringUtil.IsStringInmList(relPath, ConverterUtil.SourceFileExtension, true, false))
            {
                codeFilePaths.Add(fullyQualPath);
                codeRelativeFolders.Add(projRelSubDir);
            }
            else if (ConverterUtil.TargetLanguage == CodeLanguage.CPlusCode)
            {
                if (otherFilePaths != null)
                {
                    otherFilePaths.Add(fullyQualPath);
                    otherRelativeFolders.Add(projRelSubDir);
                }
            }
            else if (ConverterUtil.TargetLanguage == CodeLanguage.CSharpCode || ConverterUtil.TargetLanguage == CodeLanguage.VBCode)
            {
                if (pageFilePaths != null && FormUtil.m_WebFileTypeResolver != null && FormUtil.m_WebFileTypeResolver(relPath).Length > 0)
                {
                    pageFilePaths.Add(fullyQualPath);
                    pageRelativeFolders.Add(projRelSubDir);
                }
                else if (otherFilePaths != null && (pageFilePaths == null || !pageFilePaths.Contains(fullyQualPath)) && !otherFilePaths.Contains(fullyQualPath))
                {
                    otherFilePaths.Add(fullyQualPath);
                    otherRelativeFolders.Add(projRelSubDir);
                }
            }
        }
    }
    /// <summary>
    /// Resolves references in the References section of an older project file. Each Reference
    /// element is sorted into one of three kinds by text tests: with AssemblyName (an assembly),
    /// with Project but no Guid (a project), or with Guid but no Project (a COM library). An
    /// element with both Project and Guid, or neither, is ignored.
    /// </summary>
    internal static void DetermineReferencedAssembliesFromOldProject(string projDir, string projCode, List<AssemblyInProject> assemblies)
    {
        FormUtil.ResetProcessedAssemblyNames();
        try
        {
            // Only the first References block is scanned. Without both tags the method returns
            // early, and the finally block still closes the readers.
            var recStart = StringUtil.IndexOfString(projCode, "<References>", 0);
            if (recStart == -1)
            {
                return;
            }
            var recEnd = StringUtil.IndexOfString(projCode, "</References>", recStart);
            if (recEnd == -1)
            {
                return;
            }
            // Folder checks are done once per project, and bin\Debug counts only when bin exists.
            // Unlike FindLatestBuiltAssembly, obj\Debug and the Release folders are not searched,
            // and the first folder with a match wins rather than the newest file.
            var topLevelBinDir = projDir + "\\bin";
            var _topLevelBinDirExists = Directory.Exists(topLevelBinDir);
            var debugBinDir = projDir + "\\bin\\Debug";
            var _debugBinDirExists = _topLevelBinDirExists && Directory.Exists(debugBinDir);
            var topLevelObjDir = projDir + "\\obj";
            var topLevelObjDirExists = Directory.Exists(topLevelObjDir);
            var refsRec = projCode.Substring(recStart, recEnd - recStart);
            // Normalising is applied to the extracted block only, so projCode itself is not
            // changed.
            ProjectTextUtil.NormalizeAttributeSpacing(ref refsRec, "AssemblyName");
            ProjectTextUtil.NormalizeAttributeSpacing(ref refsRec, "Name");
            var refIdx = -1;
            while ((refIdx = StringUtil.IndexOfString(refsRec, "<Reference", refIdx + 1)) > -1)
            {
                // The element text runs to the next "/>" after it; if none follows, the element is
                // skipped.
                var refClosingIdx = StringUtil.IndexOfString(refsRec, "/>", refIdx);
                if (refClosingIdx == -1)
                {
                    continue;
                }
                var refInstanceText = refsRec.Substring(refIdx, refClosingIdx - refIdx);
                if (StringUtil.IndexOfString(refInstanceText, "AssemblyName", 0) > -1)
                {
                    var srch = "AssemblyName = \"";
                    var nameOccurrenceIdx = StringUtil.IndexOfString(refInstanceText, srch, 0);
                    if (nameOccurrenceIdx <= -1)
                    {
                        continue;
                    }
                    // nameContentStartPos points at the opening quote, because srch ends with it.
                    // The name is the text between that quote and the next one, so AssemblyName =
                    // "Foo.Bar" yields "Foo.Bar".
                    var nameContentStartPos = nameOccurrenceIdx + (srch.Length - 1);
                    var nameContentEndPos = refInstanceText.IndexOf("\"", nameContentStartPos + 1);
                    var nameContentLen = nameContentEndPos - nameContentStartPos - 1;
                    var assemblyName = refInstanceText.Substring(nameContentStartPos + 1, nameContentLen);
                    // As in ResolveReference, the skip list and framework test see the full name
                    // before it is shortened.
                    if (AssemblyResolver.IsSkippedAssembly(assemblyName))
                    {
                        FormUtil.m_ProcessedAssemblyNames[assemblyName.ToLower()] = null;
                        continue;
                    }
                    if (AssemblyResolver.IsAFrameworkAssembly(assemblyName))
                    {
                        var isFramework = AssemblyResolver.IsFrameworkAssembly(assemblyName, false);
                        if (isFramework)
                        {
                            continue;
                        }
                    }
                    var commaIdx = assemblyName.IndexOf(',');
                    if (commaIdx > -1)
                    {
                        assemblyName = assemblyName.Substring(0, commaIdx).Trim();
                    }
                    var fileName = assemblyName + ".dll";
                    // Search order: obj, bin, bin\Debug, ad hoc folder, last remembered path. The
                    // first success moves on to the next element.
                    if (topLevelObjDirExists)
                    {
                        var assemblyPath = topLevelObjDir + "\\" + fileName;
                        AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, assemblyName, assemblies, out var foundMatch, false);
                        if (foundMatch)
                        {
                            continue;
                        }
                    }
                    if (_topLevelBinDirExists)
                    {
                        var assemblyPath = topLevelBinDir + "\\" + fileName;
                        AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, assemblyName, assemblies, out var successBinTop, false);
                        if (successBinTop)
                        {
                            continue;
                        }
                        if (_debugBinDirExists)
                        {
                            assemblyPath = debugBinDir + "\\" + fileName;
                            AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, assemblyName, assemblies, out var successBinDbg, false);
                            if (successBinDbg)
                            {
                                continue;
                            }
                        }
                    }
                    if (AssemblyResolver.AdhocAssemblyDirectory.Length > 0 && Directory.Exists(AssemblyResolver.AdhocAssemblyDirectory))
                    {
                        var assemblyPath = AssemblyResolver.AdhocAssemblyDirectory + "\\" + fileName;
                        AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, assemblyName, assemblies, out var successAdhoc, false);
                        if (successAdhoc)
                        {
                            continue;
                        }
                    }
                    var lastResPath = TorbeLio.LastResolvedAssemblyPath(projDir, assemblyName);
                    if (lastResPath.Length > 0)
                    {
                        AssemblyResolver.DetermineActualAssemblyPathFromFileType(lastResPath, assemblyName, assemblies, out var successLastRes, false);
                        if (successLastRes)
                        {
                            continue;
                        }
                    }
                    // A framework assembly not found in any folder gets no entry. Anything else is
                    // recorded as unresolved under its shortened name.
                    var isFramework2 = AssemblyResolver.IsFrameworkAssembly(assemblyName, false);
                    if (isFramework2)
                    {
                        continue;
                    }
                    var singleAssemblyInfo = new AssemblyInProject();
                    singleAssemblyInfo.AssemblyName = assemblyName;
                    singleAssemblyInfo.IsComReference = false;
                    assemblies.Add(singleAssemblyInfo);
                }
                else if (StringUtil.IndexOfString(refInstanceText, "Project", 0) > -1 && StringUtil.IndexOfString(refInstanceText, "Guid", 0) == -1)
                {
                    // Project references: the Name value plus .dll is searched in the same folders
                    // as assemblies. No framework check is made, and a miss is recorded with
                    // ProjectName.
                    var srch2 = "Name = \"";
                    var nameOccurrenceIdx2 = StringUtil.IndexOfString(refInstanceText, srch2, 0);
                    if (nameOccurrenceIdx2 > -1)
                    {
                        var nameContentStartPos2 = nameOccurrenceIdx2 + (srch2.Length - 1);
                        var nameContentEndPos2 = refInstanceText.IndexOf("\"", nameContentStartPos2 + 1);
                        var projectName = refInstanceText.Substring(nameContentStartPos2 + 1, nameContentEndPos2 - nameContentStartPos2 - 1);
                        var fileNameInProj = projectName + ".dll";
                        if (topLevelObjDirExists)
                        {
                            var assemblyPath = topLevelObjDir + "\\" + fileNameInProj;
                            AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, projectName, assemblies, out var foundMatch, false);
                            if (foundMatch)
                            {
                                continue;
                            }
                        }
                        if (_topLevelBinDirExists)
                        {
                            var assemblyPath = topLevelBinDir + "\\" + fileNameInProj;
                            AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, projectName, assemblies, out var successBinTop, false);
                            if (successBinTop)
                            {
                                continue;
                            }
                            if (_debugBinDirExists)
                            {
                                assemblyPath = debugBinDir + "\\" + fileNameInProj;
                                AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, projectName, assemblies, out var successBinDbg, false);
                                if (successBinDbg)
                                {
                                    continue;
                                }
                            }
                        }
                        if (AssemblyResolver.AdhocAssemblyDirectory.Length > 0 && Directory.Exists(AssemblyResolver.AdhocAssemblyDirectory))
                        {
                            var assemblyPath = AssemblyResolver.AdhocAssemblyDirectory + "\\" + fileNameInProj;
                            AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, projectName, assemblies, out var success, false);
                            if (success)
                            {
                                continue;
                            }
                        }
                        var lastResolvedPath = TorbeLio.LastResolvedAssemblyPath(projDir, projectName);
                        if (lastResolvedPath.Length > 0)
                        {
                            AssemblyResolver.DetermineActualAssemblyPathFromFileType(lastResolvedPath, projectName, assemblies, out var farSuccess, false);
                            if (farSuccess)
                            {
                                continue;
                            }
                        }
                        var failedAssemblyInfo = new AssemblyInProject();
                        failedAssemblyInfo.ProjectName = projectName;
                        failedAssemblyInfo.IsComReference = false;
                        assemblies.Add(failedAssemblyInfo);
                    }
                }
                else if (StringUtil.IndexOfString(refInstanceText, "Project", 0) == -1 && StringUtil.IndexOfString(refInstanceText, "Guid", 0) > -1)
                {
                    // COM references: the Name value gets an "Interop." prefix, so Name = "Abc"
                    // searches for Interop.Abc.dll, and every resolver call passes true for the
                    // COM flag. A miss is recorded under the prefixed name with IsComReference
                    // set.
                    var srch3 = "Name = \"";
                    var nameOccurrenceIdx3 = StringUtil.IndexOfString(refInstanceText, srch3, 0);
                    if (nameOccurrenceIdx3 <= -1)
                    {
                        continue;
                    }
                    var nameContentStartPos3 = nameOccurrenceIdx3 + (srch3.Length - 1);
                    var nameContentEndPos3 = refInstanceText.IndexOf("\"", nameContentStartPos3 + 1);
                    var interopAssemblyName = "Interop." + refInstanceText.Substring(nameContentStartPos3 + 1, nameContentEndPos3 - nameContentStartPos3 - 1);
                    var fileNameInProj = interopAssemblyName + ".dll";
                    if (topLevelObjDirExists)
                    {
                        var assemblyPath = topLevelObjDir + "\\" + fileNameInProj;
                        AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, interopAssemblyName, assemblies, out var foundObjTop, true);
                        if (foundObjTop)
                        {
                            continue;
                        }
                    }
                    if (_topLevelBinDirExists)
                    {
                        var assemblyPath = topLevelBinDir + "\\" + fileNameInProj;
                        AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, interopAssemblyName, assemblies, out var successBinTop, true);
                        if (successBinTop)
                        {
                            continue;
                        }
                        if (_debugBinDirExists)
                        {
                            assemblyPath = debugBinDir + "\\" + fileNameInProj;
                            AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, interopAssemblyName, assemblies, out var successBinDbg, true);
                            if (successBinDbg)
                            {
                                continue;
                            }
                        }
                    }
                    if (AssemblyResolver.AdhocAssemblyDirectory.Length > 0 && Directory.Exists(AssemblyResolver.AdhocAssemblyDirectory))
                    {
                        var assemblyPath = AssemblyResolver.AdhocAssemblyDirectory + "\\" + fileNameInProj;
                        AssemblyResolver.DetermineActualAssemblyPathFromFileType(assemblyPath, interopAssemblyName, assemblies, out var successAdhoc, true);
                        if (successAdhoc)
                        {
                            continue;
                        }
                    }
                    var lastResPath = TorbeLio.LastResolvedAssemblyPath(projDir, interopAssemblyName);
                    if (lastResPath.Length > 0)
                    {
                        AssemblyResolver.DetermineActualAssemblyPathFromFileType(lastResPath, interopAssemblyName, assemblies, out var successLastRes, true);
                        if (successLastRes)
                        {
                            continue;
                        }
                    }
                    var failedAssemblyInfo = new AssemblyInProject();
                    failedAssemblyInfo.AssemblyName = interopAssemblyName;
                    failedAssemblyInfo.IsComReference = true;
                    assemblies.Add(failedAssemblyInfo);
                }
            }
        }
        finally
        {
            // Closes the readers however the scan ends, including the early returns above.
            ConverterUtil.XmlReadersMgr.CloseXmlReaders(false, false);
        }
    }
    /// <summary>
    /// Builds the output path for a project file. The short name comes from
    /// StringUtil.FindShortFilename, with the application XAML code file renamed between the VB and
    /// C# conventions. The file goes under outputDir and the optional relative folder, and with
    /// createPath true the folder is created if missing.
    /// </summary>
    internal static string GetProjectFileDestination(string filename, string outputDir, string relativeDir, bool createPath)
    {
        var shortFilename = StringUtil.FindShortFilename(filename, ConverterUtil.SourceFileExtension, ConverterUtil.CSharpDirective, true);
        // When the source is VB, "Application.xaml.cs" becomes "App.xaml.cs". For any other
        // source, "App.xaml.vb" becomes "Application.xaml.vb". Other names pass through unchanged.
        if (ConverterUtil.SourceLanguage == CodeLanguage.VBCode)
        {
            if (StringUtil.TheyAreEqual(shortFilename, "Application.xaml.cs"))
            {
                shortFilename = "App.xaml.cs";
            }
        }
        else
        {
            if (StringUtil.TheyAreEqual(shortFilename, "App.xaml.vb"))
            {
                shortFilename = "Application.xaml.vb";
            }
        }
        // A null or empty relativeDir places the file directly in outputDir and never creates a
        // folder. With relativeDir "Forms", the result is outputDir, then Forms, then the short
        // name.
        if (relativeDir == null || relativeDir.Length == 0)
        {
            return outputDir + "\\" + shortFilename;
        }
        var fullPath = outputDir + "\\" + relativeDir;
        if (createPath && !Directory.Exists(fullPath))
        {
            Directory.CreateDirectory(fullPath);
        }
        return fullPath + "\\" + shortFilename;
    }
    /// <summary>
    /// Returns the trimmed quoted value of the attribute whose name ends at tagIdx plus tag.Length,
    /// or an empty string when it cannot be found. Each IndexOf call looks at only two characters.
    /// So the equals sign must be within two characters of the tag end, and the opening quote
    /// within two characters after the equals sign: Include = "X" and Include="X" both yield X,
    /// while two spaces before the equals sign yield an empty string.
    /// </summary>
    internal static string GetIncludeValue(string code, string tag, int tagIdx)
    {
        var equalsIdx = code.IndexOf('=', tagIdx + tag.Length, 2);
        if (equalsIdx > -1)
        {
            var openQuoteIdx = code.IndexOf("\"", equalsIdx + 1, 2);
            if (openQuoteIdx > -1)
            {
                var closeQuoteIdx = code.IndexOf("\"", openQuoteIdx + 1);
                if (closeQuoteIdx > -1)
                {
                    return code.Substring(openQuoteIdx + 1, closeQuoteIdx - openQuoteIdx - 1).Trim();
                }
            }
        }
        return "";
    }
    /// <summary>
    /// Copies each file under outputDir into its folder from the parallel relativeDirPaths list,
    /// keeping the source file name, while updating the progress bar and label. It sets control
    /// properties directly, so it has to run on the UI thread.
    /// </summary>
    internal static void CopyContentsOfFiles(List<string> filePaths, string outputDir, List<string> relativeDirPaths, ProgressBar progress, Label currentFileLabel, List<string> processedFilePaths)
    {
        if (filePaths.Count > 0)
        {
            // The bar runs from 0 to the file count and is set to x + 1 before each copy, so it
            // reaches the maximum as the last file starts. An empty list leaves the bar untouched
            // but still clears the label.
            progress.Maximum = filePaths.Count;
            progress.Minimum = 0;
            progress.Value = 0;
            progress.Refresh();
            // DoEvents lets the window repaint and handle input during the loop, so other UI
            // events can run between copies.
            System.Windows.Forms.Application.DoEvents();
            for (var x = 0; x < filePaths.Count; x++)
            {
                var filePath = filePaths[x];
                progress.Value = x + 1;
                progress.Refresh();
                currentFileLabel.Text = "Copying " + filePath;
                currentFileLabel.Refresh();
                System.Windows.Forms.Application.DoEvents();
                var fi = new FileInfo(filePath);
                var destinationFilePath = "";
                // Unlike GetProjectFileDestination, the file name is not shortened or renamed
                // here, and the destination folder is created on demand.
                var relativeDirPath = relativeDirPaths[x];
                if (relativeDirPath == null || relativeDirPath.Length == 0)
                {
                    destinationFilePath = outputDir + "\\" + fi.Name;
                }
                else
                {
                    var destinationDirectory = outputDir + "\\" + relativeDirPath;
                    destinationFilePath = destinationDirectory + "\\" + fi.Name;
                    if (!Directory.Exists(destinationDirectory))
                    {
                        Directory.CreateDirectory(destinationDirectory);
                    }
                }
                // The source path is recorded upper-cased, so any lookup in processedFilePaths has
                // to upper-case its query to match. Passing null skips the record.
                processedFilePaths?.Add(filePath.ToUpper());
                FileUtil.CopyFile(filePath, destinationFilePath);
            }
        }
        currentFileLabel.Text = "";
        currentFileLabel.Refresh();
    }
    /// <summary>
    /// Replaces the output bin folder with a copy of the project's bin folder. The old output bin
    /// is deleted first, so files not present in the project's bin do not survive. All exceptions
    /// are swallowed, leaving whatever state the delete or copy had reached.
    /// </summary>
    internal static void CopyBinsOfDir(string projDir, string outputDir)
    {
        try
        {
            var outputBinDir = outputDir + "\\bin";
            if (Directory.Exists(outputBinDir))
            {
                Directory.Delete(outputBinDir, true);
            }
            var projBinDir = projDir + "\\bin";
            if (Directory.Exists(projBinDir))
            {
                FileUtil.CopyDir(projBinDir, outputBinDir);
            }
        }
        catch
        {
        }
    }
}
