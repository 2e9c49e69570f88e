/*
 * Collects lists of framework assembly load names and uses them to load assemblies into the
 * current AppDomain. It then answers type questions for code conversion: it infers an expression's
 * type from its text, splits reflection type names into base name, generic arguments and array
 * rank, and asks lists of _a1259 assembly wrappers about namespaces, types and members, using
 * caches the caller supplies. The static constructor builds the lists once, from the language
 * settings in _a1352 at that moment. ExtractFrameworkTypeInfo loads the assemblies, wraps them and
 * sets TypeInfoExtracted, which EnsureTypeInfoExtracted and IsTypeInfoExtracted read.
 * GetExpressionTypeName keeps its own two caches, emptied by ClearTypeCaches. WriteTypeFiles
 * assembles and writes one output file per type entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Every field is static, so each cache, list and flag is shared by all callers for the life of the
/// process; only ClearTypeCaches resets anything, and it touches just two caches.
/// </summary>
static class FrameworkTypeHelper
{
    /// <summary>
    /// User-settings key under which LastAssemblyResolutionFolder is saved and read back.
    /// </summary>
    const string AssemblyResolutionFolderKey = "Last Assembly Resolution Folder";
    /// <summary>
    /// Read once, when the class is first touched, with "" passed as the fallback argument; later
    /// changes go through the LastAssemblyResolutionFolder setter.
    /// </summary>
    static string lastAssemblyResolutionFolder = TorbeLio.GetUserValue(AssemblyResolutionFolderKey, "");

    /// <summary>
    /// Set to true only in the finally block of ExtractFrameworkTypeInfo, so it becomes true even
    /// when extraction throws; EnsureTypeInfoExtracted shows no dialog once it is true.
    /// </summary>
    internal static bool TypeInfoExtracted = false;
    /// <summary>
    /// Filled by the first pass of the static constructor. LoadFrameworkAssemblies loads from it
    /// directly when _a17._a34 is false, and otherwise uses it as the fallback for entries of
    /// framework4Assemblies that fail to load.
    /// </summary>
    static List<FrameworkAssembly> frameworkAssemblies = new List<FrameworkAssembly>();
    /// <summary>
    /// Filled by the second pass of the static constructor, and only when _a17._a34 was true at
    /// that moment; otherwise it stays empty.
    /// </summary>
    static List<FrameworkAssembly> framework4Assemblies = new List<FrameworkAssembly>();
    /// <summary>
    /// Exact-match list read by IsKnownCollectionType. It differs from the hard-coded switch in
    /// IsCollectionTypeName: ArrayList, Hashtable and StringBuilder appear only there, and the Java
    /// and C++ names appear only here.
    /// </summary>
    static List<string> collectionTypeNames = new List<string>();

    /// <summary>
    /// Keyed by strings of different shapes: the static constructor and LoadFrameworkAssembly use
    /// Assembly.FullName, while LoadAssembly uses whatever string its caller passed. One assembly
    /// can therefore sit under several keys, and a lookup hits only when the string matches
    /// exactly.
    /// </summary>
    static Dictionary<string, Assembly> loadedAssemblies = new Dictionary<string, Assembly>();

    /// <summary>
    /// Each entry pairs a LINQ method name with the text of its return type and a generic suffix.
    /// The last argument is 0 for First, FirstOrDefault, Last, LastOrDefault, Max, Min, Single and
    /// SingleOrDefault, and -1 for every other entry, including Average and Sum, which also return
    /// "T".
    /// </summary>
    internal static List<_a391> ExtensionMethodReturnTypes = new List<_a391>(new _a391[] { 
        new _a391("Any", "System.Boolean", "", -1), 
        new _a391("AsEnumerable", "System.Collections.Generic.IEnumerable", "<T>", -1),
        new _a391("AsParallel", "System.Linq.ParallelQuery", "<T>", -1),
        new _a391("AsQueryable", "System.Linq.IQueryable", "<T>", -1),
        new _a391("Average", "T", "", -1),
        new _a391("DefaultIfEmpty", "System.Collections.Generic.IEnumerable", "<T>", -1),
        new _a391("Distinct", "System.Collections.Generic.IEnumerable", "<T>", -1),
        new _a391("First", "T", "", 0),
        new _a391("FirstOrDefault", "T", "", 0),
        new _a391("Last", "T", "", 0),
        new _a391("LastOrDefault", "T", "", 0),
        new _a391("LongCount", "System.Int64", "", -1),
        new _a391("Max", "T", "", 0),
        new _a391("Min", "T", "", 0),
        new _a391("Single", "T", "", 0),
        new _a391("SingleOrDefault", "T", "", 0),
        new _a391("Sum", "T", "", -1),
        new _a391("ToList", "System.Collections.Generic.List", "<T>", -1)});

    /// <summary>
    /// Used as a set: every value is null and only the keys matter. Keys compare case-sensitively,
    /// so "tostring" is not a member. The ObjectMethodNames property hands out this same instance.
    /// </summary>
    static Dictionary<string, string> objectMethodNames = new Dictionary<string, string>()
    {
        { "GetType", null }, 
        { "GetHashCode", null }, 
        { "ToString", null }, 
        { "ReferenceEquals", null }, 
        { "Equals", null }};

    /// <summary>
    /// Holds non-empty results that GetExpressionTypeName got from _a1352._a1357; it is read only
    /// while _a1352._a1357 is non-null.
    /// </summary>
    static Dictionary<string, string> referencedTypeCache = new Dictionary<string, string>();
    /// <summary>
    /// Holds non-empty results that GetExpressionTypeName got from _a1352._a1356. A hit here is
    /// returned before referencedTypeCache is consulted.
    /// </summary>
    static Dictionary<string, string> frameworkTypeCache = new Dictionary<string, string>();
    /// <summary>
    /// Only IsNamespaceOrKnownQualifier adds to this, when _a1352._a1357 recognizes a dotted
    /// expression. ClearTypeCaches does not empty it, so entries stay for the rest of the process.
    /// </summary>
    static Dictionary<string, string> knownQualifiers = new Dictionary<string, string>();
  
    /// <summary>
    /// Used as a set of four full type names; IsSpecialCollectionType matches them exactly and
    /// case-sensitively, so short names such as "XmlNodeList" do not match.
    /// </summary>
    static Dictionary<string, string> specialCollectionTypes = new Dictionary<string, string>()
    { 
        {"System.Xml.XmlAttributeCollection", null}, 
        {"System.Xml.XmlNodeList", null}, 
        {"System.Security.Cryptography.Xml.ReferenceList", null}, 
        {"System.Security.Cryptography.Xml.EncryptionPropertyCollection", null}};

    /// <summary>
    /// Runs once, before the first use of any member. It reads _a1352._a1370 and _a1352._a1369 at
    /// that moment, so later changes to those settings do not change the Visual Basic compatibility
    /// entry or the collection-name list. The steps run in order: snapshot the loaded assemblies,
    /// build the two assembly lists, then fill collectionTypeNames.
    /// </summary>
    static FrameworkTypeHelper()
    {
        bool windowsPlatform = _a17._a34;

        // Takes a snapshot of the assemblies already in the domain. Dictionary.Add needs each
        // FullName to be distinct; a repeated name would throw and fail type initialization.
        foreach (Assembly loadedAssembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            loadedAssemblies.Add(loadedAssembly.FullName, loadedAssembly);
        }

        // Pass 1 always fills frameworkAssemblies. Pass 2 fills framework4Assemblies only when
        // windowsPlatform is true; otherwise the loop ends after pass 1.
        for (int mainIndex = 1; mainIndex <= 2; mainIndex++)
        {
            List<FrameworkAssembly> targetList;

            string versionString10, versionString35, versionString40, versionStringVB2008;

            if (mainIndex == 1)
            {
                targetList = frameworkAssemblies;
                versionString10 = "2.0.0.0";
                versionString35 = "3.0.0.0";
                versionString40 = "3.5.0.0";
                versionStringVB2008 = "8.0.0.0";
            }
            else
            {
                // The loop bounds allow only 1 or 2 here, so in practice windowsPlatform alone
                // decides whether pass 2 runs.
                if (mainIndex != 2 || !windowsPlatform)
                {
                    break;
                }
                else
                {
                    targetList = framework4Assemblies;
                    versionString10 = "4.0.0.0";
                    versionString35 = "4.0.0.0";
                    versionString40 = "4.0.0.0";
                    versionStringVB2008 = "10.0.0.0";
                }
            }

            targetList.Add(new FrameworkAssembly("System.Configuration", "System.Configuration, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Configuration.Install", "System.Configuration.Install, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Data", "System.Data, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            targetList.Add(new FrameworkAssembly("System.Data.SqlXml", "System.Data.SqlXml, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            targetList.Add(new FrameworkAssembly("System.Design", "System.Design, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.DirectoryServices", "System.DirectoryServices, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Drawing.Design", "System.Drawing.Design, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.EnterpriseServices", "System.EnterpriseServices, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Management", "System.Management, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Messaging", "System.Messaging, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Runtime.Remoting", "System.Runtime.Remoting, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            targetList.Add(new FrameworkAssembly("System.Runtime.Serialization.Formatters.Soap", "System.Runtime.Serialization.Formatters.Soap, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Security", "System.Security, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.ServiceProcess", "System.ServiceProcess, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Transactions", "System.Transactions, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            targetList.Add(new FrameworkAssembly("System.Web", "System.Web, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Web.Mobile", "System.Web.Mobile, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Web.RegularExpressions", "System.Web.RegularExpressions, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Web.Services", "System.Web.Services, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            targetList.Add(new FrameworkAssembly("System.Xml", "System.Xml, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));

            if (_a1352._a1370 == _a0.VBCode)
            {
                targetList.Add(new FrameworkAssembly("Microsoft.VisualBasic.Compatibility", "Microsoft.VisualBasic.Compatibility, Version=" + versionStringVB2008 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
            }

            if (_a17._a35 || windowsPlatform)
            {
                targetList.Add(new FrameworkAssembly("WindowsBase", "WindowsBase, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("PresentationCore", "PresentationCore, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("PresentationFramework", "PresentationFramework, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.AddIn", "System.AddIn, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.AddIn.Contract", "System.AddIn.Contract, Version=" + versionString10 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
                targetList.Add(new FrameworkAssembly("System.ComponentModel.DataAnnotations", "System.ComponentModel.DataAnnotations, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Core", "System.Core, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.Data.DataSetExtensions", "System.Data.DataSetExtensions, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.Data.Entity", "System.Data.Entity, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.Data.Entity.Design", "System.Data.Entity.Design, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.Data.Linq", "System.Data.Linq, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.Data.Services", "System.Data.Services, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.Data.Services.Client", "System.Data.Services.Client, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.Data.Services.Design", "System.Data.Services.Design, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.IdentityModel", "System.IdentityModel, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.IdentityModel.Selectors", "System.IdentityModel.Selectors, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.IO.Log", "System.IO.Log, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
                targetList.Add(new FrameworkAssembly("System.Management.Instrumentation", "System.Management.Instrumentation, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.Net", "System.Net, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"));
                targetList.Add(new FrameworkAssembly("System.Printing", "System.Printing, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Runtime.Serialization", "System.Runtime.Serialization, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.ServiceModel", "System.ServiceModel, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.ServiceModel.Web", "System.ServiceModel.Web, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Speech", "System.Speech, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Web.Abstractions", "System.Web.Abstractions, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Web.DynamicData.Design", "System.Web.DynamicData.Design, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Web.Entity", "System.Web.Entity, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.Web.Entity.Design", "System.Web.Entity.Design, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.Web.Extensions", "System.Web.Extensions, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Web.Extensions.Design", "System.Web.Extensions.Design, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Web.Routing", "System.Web.Routing, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Windows.Presentation", "System.Windows.Presentation, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
                targetList.Add(new FrameworkAssembly("System.Workflow.Activities", "System.Workflow.Activities, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Workflow.ComponentModel", "System.Workflow.ComponentModel, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Workflow.Runtime", "System.Workflow.Runtime, Version=" + versionString35 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.WorkflowServices", "System.WorkflowServices, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
                targetList.Add(new FrameworkAssembly("System.Xml.Linq", "System.Xml.Linq, Version=" + versionString40 + ", Culture=neutral, PublicKeyToken=b77a5c561934e089"));
            }

            if (windowsPlatform)
            {
                targetList.Add(new FrameworkAssembly("System.Web.ApplicationServices", "System.Web.ApplicationServices, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35"));
            }
        }

        // Each generic collection is listed twice, once short and once namespace-qualified,
        // because IsKnownCollectionType compares whole strings.
        collectionTypeNames.Add("List");
        collectionTypeNames.Add("System.Collections.Generic.List");
        collectionTypeNames.Add("IList");
        collectionTypeNames.Add("System.Collections.Generic.IList");
        collectionTypeNames.Add("Dictionary");
        collectionTypeNames.Add("System.Collections.Generic.Dictionary");
        collectionTypeNames.Add("IDictionary");
        collectionTypeNames.Add("System.Collections.Generic.IDictionary");
        collectionTypeNames.Add("SortedDictionary");
        collectionTypeNames.Add("System.Collections.Generic.SortedDictionary");


        // Keyed on _a1352._a1369, unlike the Visual Basic check above, which tests _a1352._a1370;
        // when neither branch matches, only the .NET names above are present.
        if (_a1352._a1369 == _a0.JavaCode)
        {
            collectionTypeNames.Add("java.util.ArrayList");
            collectionTypeNames.Add("java.util.List");
            collectionTypeNames.Add("java.util.Collection");
            collectionTypeNames.Add("java.util.Map");
            collectionTypeNames.Add("java.util.HashMap");
            collectionTypeNames.Add("java.util.Hashtable");
            collectionTypeNames.Add("java.util.TreeMap");
        }
        else if (_a1352._a1369 == _a0.CPlusCode)
        {
            collectionTypeNames.Add("std::map");
            collectionTypeNames.Add("std::unordered_map");
            collectionTypeNames.Add("std::vector");
        }
    }

    /// <summary>
    /// Shows a modal frmWait owned by _a17._a37 and hands it IsTypeInfoExtracted as a callback.
    /// ShowDialog blocks the calling thread until the dialog closes. This method never calls
    /// ExtractFrameworkTypeInfo itself; the flag becomes true only when that method runs.
    /// </summary>
    internal static void EnsureTypeInfoExtracted()
    {
        if (!TypeInfoExtracted)
        {
            CSharpToVBConverter.frmWait dialog = new CSharpToVBConverter.frmWait("Extracting .NET Framework Type Information...",
                "Please wait for the extraction of .NET framework type information", 
                IsTypeInfoExtracted);

            dialog.ShowDialog(_a17._a37);
        }
    }

    /// <summary>
    /// Wraps the flag in a method so it can be passed to frmWait as a delegate.
    /// </summary>
    internal static bool IsTypeInfoExtracted()
    {
        return TypeInfoExtracted;
    }

    /// <summary>
    /// The setter updates the in-memory field and also saves the value through
    /// TorbeLio.SetUserValue, so the field initializer reads it on the next run.
    /// </summary>
    internal static string LastAssemblyResolutionFolder
    {
        get
        {
            return lastAssemblyResolutionFolder;
        }

        set
        {
            lastAssemblyResolutionFolder = value;
            TorbeLio.SetUserValue(AssemblyResolutionFolderKey, value);
        }
    }

    /// <summary>
    /// True when _a987._a1039 returns -1 for the "&lt;VisualStudioProject" marker in the content,
    /// that is, whenever that call does not report a position.
    /// </summary>
    internal static bool IsNotVsProjectFile(string fileContent)
    {
        return _a987._a1039(fileContent, "<VisualStudioProject", 0, true, false) == -1;
    }

    /// <summary>
    /// All prefix tests are ordinal and case-sensitive, and "CSharp" matches anywhere in the name.
    /// ExtractFrameworkTypeInfo applies this to FullName, so "Microsoft.CSharp, Version=…" is
    /// excluded while "mscorlib, Version=…" is kept. Names starting with Application.ProductName,
    /// the running program's own product name, are excluded as well.
    /// </summary>
    static bool IsExcludedAssembly(string assemblyName)
    {
        return assemblyName.StartsWith("Microsoft.VisualStudio", StringComparison.Ordinal) ||
            assemblyName.StartsWith("vshost", StringComparison.Ordinal) ||
            assemblyName.StartsWith("Microsoft.Build", StringComparison.Ordinal) ||
            assemblyName.StartsWith(Application.ProductName, StringComparison.Ordinal) ||
            assemblyName.Contains("CSharp");
    }

    /// <summary>
    /// Results are kept only as side effects: each successful load is recorded in loadedAssemblies
    /// by LoadFrameworkAssembly and stays loaded in the domain, where ExtractFrameworkTypeInfo
    /// later finds it. When _a17._a34 is true, framework4Assemblies holds entries only if the
    /// static constructor saw windowsPlatform as true.
    /// </summary>
    static void LoadFrameworkAssemblies()
    {
        if (_a17._a34)
        {
            // Load the .NET framework 4.0 or later assemblies if available by name.
            Assembly asm;

            // Tries the 4.0 load name first; an entry is retried from the older list only when
            // that load returns null.
            foreach (FrameworkAssembly assemblyItem in framework4Assemblies)
            {
                asm = LoadFrameworkAssembly(assemblyItem.LoadName);

                if (asm == null)
                {
                    // Linear search by ShortName. Only the first match is loaded, and its return
                    // value is ignored because it is already recorded.
                    foreach (FrameworkAssembly assemblyItem2 in frameworkAssemblies)
                    {
                        if (assemblyItem2.ShortName == assemblyItem.ShortName)
                        {
                            LoadFrameworkAssembly(assemblyItem2.LoadName);
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            foreach (FrameworkAssembly assemblyItem in frameworkAssemblies)
            {
                LoadFrameworkAssembly(assemblyItem.LoadName);
            }
        }
    }

    /// <summary>
    /// Tries Assembly.Load with the display name and ignores any exception. If that yields null and
    /// _a17._a28 is non-empty, it looks for "&lt;short name&gt;.dll" under _a17._a28, reads that
    /// file's AssemblyName and loads by full name, then falls back to LoadWithPartialName. Returns
    /// null when every attempt fails.
    /// </summary>
    static Assembly LoadFrameworkAssembly(String loadName)
    {
        Assembly asm = null;

        try
        {
            asm = Assembly.Load(loadName);
        }
        catch (Exception) { }

        // The path below is built by plain concatenation with no separator, so _a17._a28 has to
        // end with one. For example, "System.Xml, Version=…" becomes _a17._a28 + "System.Xml.dll".
        if (asm == null && _a17._a28.Length > 0)
        {
            int ind = loadName.IndexOf(',');
            string asmStr;
            if (ind > -1)
            {
                asmStr = loadName.Substring(0, ind).Trim();
            }
            else
            {
                asmStr = loadName;
            }

            string asmPath = _a17._a28 + asmStr + ".dll";

            if (File.Exists(asmPath))
            {
                try
                {
                    // GetAssemblyName reads the file's identity without loading it. The following
                    // Assembly.Load then binds by that full name through normal probing, not by
                    // this path.
                    AssemblyName curAsmNm = AssemblyName.GetAssemblyName(asmPath);
                    if (curAsmNm != null)
                    {
                        asm = Assembly.Load(curAsmNm.FullName);
                    }
                }
                catch (Exception) { }

                // Runs only when the full-name load above produced nothing, including when
                // GetAssemblyName threw.
                try
                {
                    if (asm == null)
                    {
                        asm = Assembly.LoadWithPartialName(asmStr);
                    }
                }
                catch (Exception) { }
            }
        }

        // Recorded under the loaded assembly's own FullName, not under loadName, so a later
        // LoadAssembly call with the same display string finds it only if the two strings match
        // exactly.
        if (asm != null && !loadedAssemblies.ContainsKey(asm.FullName))
        {
            loadedAssemblies.Add(asm.FullName, asm);
        }

        return asm;
    }

    /// <summary>
    /// Returns a cached assembly when the exact string was seen before. Otherwise it treats the
    /// string as a full display name, as a file path (it contains '\' or '/'), or as a short name,
    /// in that order. Failures are not cached, so a string that fails is retried on every call, and
    /// the result is null.
    /// </summary>
    internal static Assembly LoadAssembly(String assemblyString)
    {
        if (loadedAssemblies.ContainsKey(assemblyString))
        {
            return loadedAssemblies[assemblyString];
        }

        Assembly asm = null;

        try
        {
            // IsFullAssemblyName is a substring test, so any string that contains all three
            // keywords takes this branch, even if it also contains a path separator.
            if (IsFullAssemblyName(assemblyString))
            {// The input string is a full assembly name.

                // A failure of this exact load is swallowed without a report, and the partial-name
                // fallback below takes over.
                try
                {
                    asm = Assembly.Load(assemblyString);
                }
                catch { }

                if (asm == null)
                {
                    int ind = assemblyString.IndexOf(',');
                    if (ind > -1)
                    {
                        string shortName = assemblyString.Substring(0, ind).Trim();
                        asm = Assembly.LoadWithPartialName(shortName);
                    }
                }
            }
            else if (assemblyString.Contains("\\") || assemblyString.Contains("/"))
            {// The input string is a file path to an assembly. 

                // A missing file leaves asm null without an exception, so nothing is reported for
                // it.
                if (File.Exists(assemblyString))
                {
                    asm = Assembly.LoadFrom(assemblyString);
                }
            }
            else
            {// The input string is assembly short name.

                asm = Assembly.LoadWithPartialName(assemblyString);
            }
        }
        catch (Exception ex)
        {
            // Exceptions that reach this point, from LoadFrom, from LoadWithPartialName or from
            // the short-name fallback above, are passed to _a17._a25 as a message, and the method
            // still returns normally with asm null.
            _a17._a25("Assembly loading failed for " + assemblyString + " with exception: " + ex.Message);
        }

        // The successful result is cached under the caller's string, so the same input later
        // returns at the first check.
        if (asm != null && !loadedAssemblies.ContainsKey(assemblyString))
        {
            loadedAssemblies.Add(assemblyString, asm);
        }

        return asm;
    }

    //
    // Summary:
    //     Determines whether an assembly load string represents a specific framework
    //     assembly.
    //
    // Parameters:
    //   loadString:
    //     The input load string.
    //
    //   mustBeInTargetFramework:
    //     Whether the load string short name must be in the target framework for
    //     a successful comparison.
    //
    // Returns:
    //     true if the load string is for a given framework assembly, false otherwise.
    internal static bool IsFrameworkAssembly(string loadString, bool mustBeInTargetFramework)
    {
        // The result is exactly that of _a1352._a1356._a1226 with the same two arguments; no check
        // is added here.
        if (_a1352._a1356._a1226(loadString, mustBeInTargetFramework))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// fileExists mirrors File.Exists. Only an existing file that _a1352._a1356._a1226 rejects is
    /// added to unresolvedReferences, with _a940 set to referenceName. A missing file adds nothing,
    /// so the caller must act on fileExists being false.
    /// </summary>
    internal static void CheckReferencePath(string referencePath, string referenceName, List<SystemReferenceItem> unresolvedReferences, out bool fileExists, bool mustBeInTargetFramework)
    {
        if (File.Exists(referencePath))
        {
            fileExists = true;
            // Unlike IsFrameworkAssembly, this passes the file path rather than a load string to
            // _a1226.
            if (!_a1352._a1356._a1226(referencePath, mustBeInTargetFramework))
            {
                SystemReferenceItem unresolvedRefInfo = new SystemReferenceItem();
                unresolvedRefInfo._a940 = referenceName;
                unresolvedReferences.Add(unresolvedRefInfo);
            }
        }
        else
        {
            fileExists = false;
        }
    }

    /// <summary>
    /// The "SYSTEM." and "MICROSOFT.VISUALBASIC" prefixes are tested on an upper-cased copy, so
    /// "system.xml" counts. A name with a comma is treated as a display name and only its first
    /// segment is judged. Otherwise exact short names are compared. "WindowsBase" and the two
    /// Presentation names are compared case-sensitively in both places, so "WINDOWSBASE" returns
    /// false.
    /// </summary>
    internal static bool IsSystemAssemblyName(string assemblyName)
    {
        if (assemblyName.ToUpper().StartsWith("SYSTEM.", StringComparison.Ordinal) ||
            assemblyName.ToUpper().StartsWith("MICROSOFT.VISUALBASIC", StringComparison.Ordinal))
        {
            return true;
        }

        if (assemblyName.Contains(","))
        {
            if (assemblyName.ToUpper().StartsWith("MSCORLIB,", StringComparison.Ordinal) ||
                assemblyName.ToUpper().StartsWith("SYSTEM,", StringComparison.Ordinal))
            {
                return true;
            }
            else if (assemblyName.StartsWith("WindowsBase,", StringComparison.Ordinal) ||
                assemblyName.StartsWith("PresentationCore,", StringComparison.Ordinal) ||
                assemblyName.StartsWith("PresentationFramework,", StringComparison.Ordinal))
            {
                return true;
            }

            return false;
        }

        if (assemblyName.ToUpper() == "MSCORLIB" || assemblyName.ToUpper() == "SYSTEM" ||
            assemblyName == "WindowsBase" || assemblyName == "PresentationCore" || assemblyName == "PresentationFramework")
        {
            return true;
        }

        return false;
    }

    internal static bool IsFullAssemblyName(string assemblyString)
    {
        return assemblyString.Contains("Version") && assemblyString.Contains("Culture") && assemblyString.Contains("PublicKeyToken");
    }

    /// <summary>
    /// Null gives "". With no backtick, only '+' becomes '.'. With a backtick, the text between it
    /// and the next '[' (or the rest of the name when there is no '[') must contain neither '+' nor
    /// '.', or the result is "". For example, "System.Collections.Generic.List`1" becomes
    /// "System.Collections.Generic.List", "Dictionary`2[[…]]" becomes "Dictionary", and
    /// "Outer`1+Inner" becomes "".
    /// </summary>
    internal static string StripGenericArity(string typeName)
    {
        try
        {
            if (typeName == null)
            {
                return "";
            }

            int ind = typeName.IndexOf('`');

            if (ind > -1)
            {
                int bInd = typeName.IndexOf('[', ind);

                if (bInd > -1)
                {
                    string stringBetweenBrackets = typeName.Substring(ind + 1, bInd - ind - 1);

                    if (stringBetweenBrackets.IndexOf('+') > -1 || stringBetweenBrackets.IndexOf('.') > -1)
                    {
                        return "";
                    }
                }
                else if (typeName.Substring(ind).IndexOf('+') > -1 || typeName.Substring(ind).IndexOf('.') > -1)
                {
                    return "";
                }

                // The '+' replacement happens after cutting at the backtick, so nested-type
                // separators before the arity become dots: "Outer+Inner`1" gives "Outer.Inner".
                return typeName.Substring(0, ind).TrimEnd().Replace('+', '.');
            }

            return typeName.Replace('+', '.');
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// No '[': baseName is the name with '+' turned into '.'. A '[' but no backtick: baseName is
    /// the input unchanged, brackets and '+' included, which is how an array name such as
    /// "System.Int32[]" comes back. Both present: baseName is the text before the backtick with '+'
    /// kept, and genericParams comes from FormatGenericTypeName.
    /// </summary>
    internal static void SplitGenericTypeName(string typeName, out string baseName, out string genericParams)
    {
        genericParams = "";

        try
        {
            int indGen = typeName.IndexOf('[');

            if (indGen > -1)
            {
                // The backtick is searched from the start of the whole string, not only before the
                // '['.
                int ind = typeName.IndexOf('`');

                if (ind > -1)
                {
                    baseName = typeName.Substring(0, ind).TrimEnd();

                    // Only the part from the first '<' is used, so
                    // "System.Collections.Generic.List<System.Int32>" contributes "<System.Int32>"
                    // as genericParams.
                    string str = FormatGenericTypeName(typeName);
                    int chInd = str.IndexOf('<');
                    if (chInd > -1)
                    {
                        genericParams = str.Substring(chInd);
                    }
                }
                else
                {
                    baseName = typeName;
                }
            }
            else
            {
                baseName = typeName.Replace('+', '.');
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }


    /// <summary>
    /// Turns a reflection name into angle-bracket form by recursion. The text before the first '['
    /// becomes the base name with the arity cut off. The list that _a987._a1078 returns from the
    /// brackets is split on commas by _a987._a1037. Each argument is unwrapped from its own '[' if
    /// it has one, cut to its first comma-separated piece so any assembly qualification after the
    /// type name is dropped, and formatted again. Arguments are joined with ", ".
    /// </summary>
    static string FormatGenericTypeName(string typeName)
    {
        string str = "";

        int bInd = typeName.IndexOf('[');
        if (bInd > -1)
        {
            str = typeName.Substring(0, bInd).TrimEnd().Replace('+', '.');
            int tInd = str.IndexOf('`');
            // A name with '[' but no backtick, such as "System.Int32[]", comes back as
            // "System.Int32": the bracketed suffix is not kept.
            if (tInd > -1)
            {
                str = str.Substring(0, tInd).TrimEnd();
                str += "<";

                string paramListStr = _a987._a1078(typeName, bInd, BracketType.Square).Trim();
                string[] splitted = _a987._a1037(paramListStr, ',');
                for (int paramInd = 0; paramInd < splitted.Length; paramInd++)
                {
                    if (paramInd > 0)
                    {
                        str += ", ";
                    }

                    string curStr = splitted[paramInd].Trim();
                    string curValue;
                    // curStr[0] needs a non-empty argument piece; an empty piece between commas
                    // would throw IndexOutOfRangeException.
                    if (curStr[0] == '[')
                    {
                        curValue = _a987._a1078(curStr, 0, BracketType.Square).Trim();
                    }
                    else
                    {
                        curValue = curStr;
                    }

                    string[] items = _a987._a1037(curValue, ',');
                    string argStr = FormatGenericTypeName(items[0].Trim());

                    str += argStr;
                }

                str += ">";
            }
        }
        else
        {
            return typeName.Replace('+', '.');
        }

        return str;
    }

    /// <summary>
    /// Applies only to interfaces whose simple name starts with '_'. The alias drops that character
    /// and is placed back in the namespace taken from fullName. For example, "_Foo" in "Ns._Foo"
    /// gives "Foo" and "Ns.Foo". With no dot in fullName, aliasFullName is "" but the method still
    /// returns true.
    /// </summary>
    internal static bool TryGetInterfaceAlias(System.Type type, string name, string fullName, out string aliasName, out string aliasFullName)
    {
        if (type.IsInterface && name.StartsWith("_"))
        {
            aliasName = name.Substring(1);
            int ind = fullName.LastIndexOf('.');
            if (ind > -1)
            {
                aliasFullName = fullName.Substring(0, ind) + "." + aliasName;
            }
            else
            {
                aliasFullName = "";
            }

            return true;
        }
        else
        {
            aliasName = "";
            aliasFullName = "";
            return false;
        }
    }

    /// <summary>
    /// Generic types are split through FullName, or through ToString when FullName is null, and
    /// then lose their arity. Others use ToString with '+' turned into '.'. A trailing ']' is then
    /// cut off as arrayRank at the position _a987._a1048 returns. For int[], "System.Int32[]" gives
    /// typeName "System.Int32" and arrayRank "[]".
    /// </summary>
    internal static void GetTypeNameParts(System.Type type, out string typeName, out string genericParams, out string arrayRank)
    {
        string fullName;

        if (type.IsGenericType)
        {
            if (type.FullName != null)
            {
                SplitGenericTypeName(type.FullName, out fullName, out genericParams);
            }
            else
            {
                SplitGenericTypeName(type.ToString(), out fullName, out genericParams);
            }

            fullName = StripGenericArity(fullName);
        }
        else
        {
            // An array of a generic type is not itself generic, so "List`1[System.Int32][]"
            // arrives here with its arity and argument still inside the name.
            fullName = type.ToString().Replace('+', '.');
            genericParams = "";
        }

        if (fullName.EndsWith("]", StringComparison.Ordinal))
        {
            int ind = _a987._a1048(fullName, fullName.Length - 1, BracketType.Square);
            if (ind > -1)
            {
                arrayRank = fullName.Substring(ind);
                string str = fullName.Substring(0, ind).TrimEnd();
                if (type.IsGenericType)
                {
                    typeName = str;
                }
                else
                {
                    string str1, str2;

                    // For such arrays the generic arguments from this split land in str1 and are
                    // discarded, so List<int>[] comes back with typeName
                    // "System.Collections.Generic.List", arrayRank "[]" and an empty
                    // genericParams.
                    SplitGenericTypeName(str, out str2, out str1);
                    typeName = StripGenericArity(str2);
                }
            }
            else
            {
                arrayRank = "";
                typeName = fullName;
            }
        }
        else
        {
            arrayRank = "";
            typeName = fullName;
        }
    }

    /// <summary>
    /// True when the first character's code is above 122, which includes '{', '|', '}', '~' and
    /// every non-ASCII character. An empty string returns false.
    /// </summary>
    internal static bool StartsWithExtendedChar(string text)
    {
        if (text.Length > 0 && Convert.ToInt32(text[0]) > 122)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The text-only suffix check runs first because it needs no lookup. GetExpressionTypeName may
    /// then consult and fill the type caches. Any of the three spellings "System.String", "String"
    /// or "string" counts.
    /// </summary>
    internal static bool IsStringExpression(string expression)
    {
        if (IsStringReturningMember(expression))// tail end approach check of the input string.
        {
            return true;
        }

        string typeName = GetExpressionTypeName(expression);
        return typeName.Length > 0 && (typeName == "System.String" || typeName == "String" || typeName == "string");
    }


    internal static void RemovePartialKeyword(ref string code, string typeName)
    {
        // The final argument is true unless _a1352._a1370 equals _a0.VBCode.
        _a987._a1029(ref code, "partial ", "", false, false,
            _a1352._a1370 != _a0.VBCode);
    }

    /// <summary>
    /// Builds one file per dictionary entry: using lines, namespace openings, the type header, the
    /// base list, the members, then the closings, and writes it to a path that is unique within
    /// writtenPaths. Popping _a385 empties each entry's namespace stack, so a second call with the
    /// same dictionary writes no namespace blocks. Syntax follows _a1352._a1370, while the file
    /// extension follows _a1352._a1369.
    /// </summary>
    internal static void WriteTypeFiles(Dictionary<string, EmptyConstructorInfo> types, List<string> writtenPaths)
    {
        string indentString;
        StringBuilder str;

        foreach (string key in types.Keys)
        {
            // Captured before the loop below empties the stack, because the closing loop needs the
            // same count.
            int indentLevel = types[key]._a385.Count;

            indentString = "";
            str = new StringBuilder();

            foreach (string usingStr in types[key]._a381)
            {
                str.Append(_a987._a992 + usingStr);
            }

            int indInd = 0;
            while (types[key]._a385.Count > 0)
            {
                indInd++;

                string curNs = types[key]._a385.Pop();
                // The first namespace popped gets no indent; later ones are indented by
                // _a1107._a1152(indInd - 1), which is 1 for the second, 2 for the third and so on.
                if (indInd == 1)
                {
                    indentString = "";
                }
                else
                {
                    indentString = _a1107._a1152(indInd - 1);
                }

                // The Visual Basic form puts the keyword through _a987._a1009 and adds no brace;
                // the braced form opens a block that the closing loop later ends with "}".
                if (_a1352._a1370 == _a0.VBCode)
                {
                    str.Append(_a987._a992 + indentString + _a987._a1009(_a1459._a1500) + " " + curNs);
                }
                else
                {
                    str.Append(_a987._a992 + indentString + _a1459._a1500 + " " + curNs);
                    str.Append(_a987._a992 + indentString + "{");
                }
            }

            str.Append(_a987._a992 + types[key]._a378);

            str.Append(types[key]._a379);

            // The indent for the base list, brace and type end is taken from the header line _a378
            // through _a987._a1000.
            string classIndentStr = _a987._a1000(types[key]._a378);

            // In this branch the bases come only from _a383, joined with ", " after ": ". _a382 is
            // used only by the Visual Basic branch, and _a380 follows the base list.
            if (_a1352._a1370 ==  _a0.CSharpCode)
            {
                if (types[key]._a383.Count > 0)
                {
                    str.Append(": ");
                    for (int ind = 0; ind < types[key]._a383.Count; ind++)
                    {
                        if (ind > 0)
                        {
                            str.Append(", ");
                        }

                        str.Append(types[key]._a383[ind]);
                    }
                }

                str.Append(types[key]._a380);

                str.Append(_a987._a992 + classIndentStr + "{");
            }
            else if (_a1352._a1370 == _a0.VBCode)
            {
                // Inherits is written only when _a382 is non-empty, and Implements only when _a383
                // is non-empty; both are indented one step further, by _a1107._a1151.
                if (types[key]._a382.Length > 0)
                {
                    str.Append(_a987._a992 + classIndentStr + _a1107._a1151 + "Inherits " + types[key]._a382);
                }
                if (types[key]._a383.Count > 0)
                {
                    str.Append(_a987._a992 + classIndentStr + _a1107._a1151 + "Implements ");
                    for (int ind = 0; ind < types[key]._a383.Count; ind++)
                    {
                        if (ind > 0)
                        {
                            str.Append(", ");
                        }

                        str.Append(types[key]._a383[ind]);
                    }
                }
            }


            foreach (string codeMember in types[key]._a384)
            {
                str.Append(_a987._a992 + codeMember);
            }

            // class end
            if (_a1352._a1370 == _a0.CSharpCode)
            {
                str.Append(_a987._a992 + classIndentStr + "}");
            }
            else if (_a1352._a1370 == _a0.VBCode)
            {
                string typeString;
                // Every TypeKind value other than ClassType and StructType is closed as Interface.
                switch (types[key]._a386)
                {
                    case TypeKind.ClassType:
                        typeString = "Class";
                        break;
                    case TypeKind.StructType:
                        typeString = "Structure";
                        break;
                    default:
                        typeString = "Interface";
                        break;
                }
                str.Append(_a987._a992 + classIndentStr + "End " + typeString);
            }

            // Closes from the innermost namespace outward, mirroring the openings. With
            // indentLevel 3 the closings are indented _a1152(2), _a1152(1), then not at all.
            for (int ind = 1; ind <= indentLevel; ind++)
            {
                string curIndStr;
                if (ind == indentLevel)
                {
                    curIndStr = "";
                }
                else
                {
                    curIndStr = _a1107._a1152(indentLevel - ind);
                }

                // namespaces end
                if (_a1352._a1370 == _a0.CSharpCode)
                {
                    str.Append(_a987._a992 + curIndStr + "}");
                }
                else if (_a1352._a1370 == _a0.VBCode)
                {
                    str.Append(_a987._a992 + curIndStr + "End Namespace");
                }
            }

            // Any other _a1352._a1369 value leaves the extension empty, so the path ends in a bare
            // dot.
            string extensionStr;
            if (_a1352._a1369 == _a0.JavaCode)
            {
                extensionStr = "java";
            }
            else if (_a1352._a1369 == _a0.CPlusCode)
            {
                extensionStr = "h";
            }
            else
            {
                extensionStr = "";
            }

            // Only paths already in writtenPaths count as taken; files on disk are not checked. If
            // "Foo.java" is taken, the next candidates are "Foo - 2.java", "Foo - 3.java" and so
            // on. Adding the chosen path lets a caller reuse one list across calls.
            string outFilePath = types[key]._a387 + "\\" + key + "." + extensionStr;

            int nameVer = 1;
            while (writtenPaths.Contains(outFilePath))
            {
                nameVer++;

                outFilePath = types[key]._a387 + "\\" + key + " - " + nameVer + "." + extensionStr;
            }
            writtenPaths.Add(outFilePath);

            _a531._a535(outFilePath, str.ToString(), types[key]._a388);
        }
    }

    /// <summary>
    /// Checks run in order: null default, string or char (wrapped in double quotes around its
    /// ToString text), System.Reflection.Missing, System.DateTime outside Java, True/False, enums.
    /// Anything else is returned as its ToString text. Any exception gives _a1459._a1533, the same
    /// value as a null default.
    /// </summary>
    internal static string GetDefaultValueString(System.Reflection.ParameterInfo parameter, string parameterTypeName)
    {
        try
        {
            if (parameter.DefaultValue == null)
            {
                return _a1459._a1533;
            }

            if (parameterTypeName == "System.String" || parameterTypeName == "System.Char")
            {
                return "\"" + parameter.DefaultValue.ToString() + "\"";
            }

            // Missing is recognised by its ToString text, which for that type is its full type
            // name.
            if (parameter.DefaultValue.ToString() == "System.Reflection.Missing")
            {
                if (_a1352._a1369 == _a0.CPlusCode)
                {
                    return "System::Reflection::Missing.Value";
                }
                else if (_a1352._a1369 == _a0.CSharpCode)
                {
                    return "System.Reflection.Missing.Value";
                }
                else
                {
                    return _a1459._a1533;
                }
            }

            // Java is excluded here, so a Java DateTime default falls through to the plain
            // ToString text below.
            if (_a1352._a1369 != _a0.JavaCode && parameterTypeName == "System.DateTime")
            {
                if (_a1352._a1369 == _a0.CPlusCode)
                {
                    return "DateTime::Parse(\"" + parameter.DefaultValue.ToString() + "\")";
                }
                else if (_a1352._a1369 == _a0.CSharpCode)
                {
                    return "DateTime.Parse(\"" + parameter.DefaultValue.ToString() + "\")";
                }
                else
                {
                    return "\"" + parameter.DefaultValue.ToString() + "\"";
                }
            }

            string str = parameter.DefaultValue.ToString();
            if (str == "True")
            {
                str = "true";
            }
            else if (str == "False")
            {
                str = "false";
            }
            else if (parameter.ParameterType.BaseType != null && parameter.ParameterType.BaseType.FullName == "System.Enum")
            {
                if (_a1352._a1369 == _a0.CPlusCode)
                {
                    str = parameter.ParameterType.FullName.Replace('+', '.') + "::" + str;
                }
                else
                {
                    str = parameter.ParameterType.FullName.Replace('+', '.') + "." + str;
                }
            }

            return str;
        }
        catch
        {
            return _a1459._a1533;
        }
    }

    /// <summary>
    /// Stored as a lower-case "true" or "false" string with "false" as the fallback argument.
    /// Convert.ToBoolean ignores case but throws FormatException on any other text stored under the
    /// key.
    /// </summary>
    internal static bool BypassAssemblyResolution
    {
        get
        {
            return Convert.ToBoolean(TorbeLio.GetUserValue(BypassAssemblyResolutionSettingKey, "false"));
        }
        set
        {
            TorbeLio.SetUserValue(BypassAssemblyResolutionSettingKey, 
                value.ToString().ToLower());
        }
    }

    const string BypassAssemblyResolutionSettingKey = "Bypass assembly resolution dialogs";

    /// <summary>
    /// Writes to the console only when _a17._a24 is true. Each item is described by _a940 when that
    /// is non-empty, otherwise by _a941. An item with both empty prints nothing, and both must be
    /// non-null because Length is read.
    /// </summary>
    internal static void ReportUnresolvedReferences(List<SystemReferenceItem> unresolvedReferences)
    {
        if (_a17._a24)
        {
            foreach (SystemReferenceItem unresolvedRefInfo in unresolvedReferences)
            {
                if (unresolvedRefInfo._a940.Length > 0)
                {
                    Console.WriteLine("The " + unresolvedRefInfo._a940 + " assembly could not be resolved.");
                }
                else if (unresolvedRefInfo._a941.Length > 0)
                {
                    Console.WriteLine("The " + unresolvedRefInfo._a941 + " project assembly could not be resolved.");
                }
            }
        }
    }

    /// <summary>
    /// Returns the shared instance itself, so changes made by a caller are seen by every later
    /// reader.
    /// </summary>
    internal static Dictionary<string, string> ObjectMethodNames
    {
        get
        {
            return objectMethodNames;
        }
    }


    /// <summary>
    /// A fixed, case-sensitive list of bare names with no generic suffix, so "List&lt;int&gt;"
    /// returns false. It also counts ArrayList, Hashtable and StringBuilder, which
    /// IsKnownCollectionType does not.
    /// </summary>
    internal static bool IsCollectionTypeName(string typeName)
    {
        switch (typeName)
        {
            case "List":
            case "System.Collections.Generic.List":
            case "IList":
            case "System.Collections.IList":
            case "System.Collections.Generic.IList":
            case "ArrayList":
            case "System.Collections.ArrayList":
            case "Dictionary":
            case "System.Collections.Generic.Dictionary":
            case "IDictionary":
            case "System.Collections.Generic.IDictionary":
            case "SortedDictionary":
            case "System.Collections.Generic.SortedDictionary":
            case "Hashtable":
            case "System.Collections.Hashtable":
            case "StringBuilder":
            case "System.Text.StringBuilder":
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Exact, case-sensitive list search; the result depends on the language setting the static
    /// constructor saw.
    /// </summary>
    internal static bool IsKnownCollectionType(string typeName)
    {
        return collectionTypeNames.Contains(typeName);
    }

    /// <summary>
    /// A readable property is judged only by its getter and never falls back to its setter. If the
    /// getter is private, internal or private protected, the result is null even when the setter is
    /// public. Only a write-only property is judged by its setter.
    /// </summary>
    internal static MethodInfo GetAccessibleAccessor(PropertyInfo property)
    {
        if (property.CanRead)
        {
            MethodInfo getMethod = property.GetGetMethod(true);
            if (getMethod == null || IsNonVisibleMethod(getMethod))
            {
                return null;
            }
            return getMethod;
        }
        else if (property.CanWrite)
        {
            MethodInfo setMethod = property.GetSetMethod(true);
            if (setMethod == null || IsNonVisibleMethod(setMethod))
            {
                return null;
            }
            return setMethod;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// FlattenHierarchy affects only static members: it adds the public and protected statics of
    /// base types to what reflection returns.
    /// </summary>
    internal static BindingFlags AllMembersFlags
    {
        get
        {
            return BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public |
                BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
        }
    }

    internal static BindingFlags InstanceMembersFlags
    {
        get
        {
            return BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                BindingFlags.FlattenHierarchy;
        }
    }

    /// <summary>
    /// Reflection calls need Instance or Static as well as these visibility flags before any member
    /// is returned.
    /// </summary>
    internal static BindingFlags PublicAndNonPublicFlags
    {
        get
        {
            return BindingFlags.Public | BindingFlags.NonPublic;
        }
    }

    /// <summary>
    /// Private, internal and private protected nested types count as not visible; public, protected
    /// and protected internal ones count as visible.
    /// </summary>
    internal static bool IsNonVisibleNestedType(Type type)
    {
        return type.IsNestedPrivate || type.IsNestedAssembly || type.IsNestedFamANDAssem;
    }

    /// <summary>
    /// The same rule as for nested types: protected and protected internal methods count as
    /// visible.
    /// </summary>
    internal static bool IsNonVisibleMethod(MethodInfo method)
    {
        return method.IsPrivate || method.IsAssembly || method.IsFamilyAndAssembly;
    }

    /// <summary>
    /// The same visibility rule applied to fields.
    /// </summary>
    internal static bool IsNonVisibleField(FieldInfo field)
    {
        return field.IsPrivate || field.IsAssembly || field.IsFamilyAndAssembly;
    }


    /// <summary>
    /// Works on text alone and tries one rule after another: object creation, the literal checks,
    /// numbers, the _a1459._a1487 form, array initializers, the _a1663 lookups, and finally
    /// indexing and LINQ-call fallbacks. All three outputs start as "" and stay "" when nothing
    /// matches. Type spellings follow _a1352._a1369, while the "(Of" generic, "(" array and
    /// initializer forms follow _a1352._a1370.
    /// </summary>
    internal static void InferExpressionType(string expression, out string typeName, out string genericParams, out string arrayRank)
    {
        typeName = "";
        genericParams = "";
        arrayRank = "";

        string newStr;

        if (_a1352._a1369 == _a0.VBCode)
        {
            newStr = "New";
        }
        else
        {
            newStr = "new";
        }

        expression = expression.TrimStart();

        // Excluding "New With" means a Visual Basic anonymous-type creation yields no type.
        if (expression.StartsWith(newStr + " ", StringComparison.Ordinal) &&
            !expression.StartsWith(newStr + " With", StringComparison.Ordinal))
        {// new instantiation

            typeName = _a987._a1072(expression.Substring(newStr.Length + 1));
            if (typeName.Length > 0)
            {
                // ind points just past the first occurrence of typeName at or after newStr.Length,
                // which is where generic arguments or an array rank can start.
                int ind = expression.IndexOf(typeName, newStr.Length, StringComparison.Ordinal) + typeName.Length;
                if (ind < expression.Length)
                {
                    int afterTypeInd = -1;
                    // The generic arguments are kept with their delimiters. For "new List<int>()"
                    // with typeName "List", genericParams becomes "<int>" and scanning resumes
                    // after the '>'.
                    if (expression.Substring(ind).TrimStart().StartsWith("(Of ", StringComparison.Ordinal))
                    {
                        int ind2 = expression.IndexOf('(', ind);
                        int ind3 = _a987._a1047(expression, ind2, BracketType.Round);
                        if (ind3 > -1)
                        {
                            genericParams = expression.Substring(ind2, 1 + ind3 - ind2);
                            afterTypeInd = ind3 + 1;
                        }
                    }
                    else if (expression.Substring(ind).TrimStart().StartsWith("<", StringComparison.Ordinal))
                    {
                        int ind2 = expression.IndexOf('<', ind);
                        int ind3 = _a987._a1047(expression, ind2, BracketType.Angle);
                        if (ind3 > -1)
                        {
                            genericParams = expression.Substring(ind2, 1 + ind3 - ind2);
                            afterTypeInd = ind3 + 1;
                        }
                    }
                    else
                    {
                        afterTypeInd = ind;
                    }

                    if (afterTypeInd > -1 && afterTypeInd < expression.Length)
                    {
                        // A '[' after the type starts an array. The text from that bracket through
                        // the index _a987._a1085 returns is passed to _a987._a1013 with "[],".
                        if (expression.Substring(afterTypeInd).TrimStart().StartsWith("[", StringComparison.Ordinal))
                        {
                            int ind2 = expression.IndexOf('[', afterTypeInd);
                            int ind3 = _a987._a1085(expression, ind2, BracketType.Square);
                            string str = expression.Substring(ind2, 1 + ind3 - ind2);

                            arrayRank = _a987._a1013(str, "[],");
                        }
                        else if (_a1352._a1370 == _a0.VBCode && expression.Substring(afterTypeInd).TrimStart().StartsWith("(", StringComparison.Ordinal))
                        {
                            int ind2 = expression.IndexOf('(', afterTypeInd);
                            int ind3 = _a987._a1085(expression, ind2, BracketType.Round);
                            if (ind3 + 1 < expression.Length && _a987._a1067(expression, ind3 + 1) == '{')
                            {
                                string str = expression.Substring(ind2, 1 + ind3 - ind2);

                                arrayRank = _a987._a1013(str, "(),");
                            }
                        }
                    }
                }
            }
        }
        else if (_a987._a1004(expression))
        {
            if (_a1352._a1369 == _a0.VBCode)
            {
                typeName = "Boolean";
            }
            else if (_a1352._a1369 == _a0.CSharpCode)
            {
                typeName = "bool";
            }
            else if (_a1352._a1369 == _a0.JavaCode)
            {
                typeName = "boolean";
            }
            else if (_a1352._a1369 == _a0.CPlusCode)
            {
                typeName = "bool";
            }
        }
        else if (_a987._a1005(expression) || IsStringReturningMember(expression))
        {
            if (_a1352._a1369 == _a0.CSharpCode)
            {
                typeName = "string";
            }
            else
            {
                typeName = "String";
            }
        }
        else if ((_a1352._a1369 == _a0.VBCode || _a1352._a1370 == _a0.VBCode) && _a987._a1003(expression))
        {
            if (_a1352._a1369 == _a0.VBCode || _a1352._a1369 == _a0.CPlusCode)
            {
                typeName = "Char";
            }
            else
            {
                typeName = "char";
            }
        }
        else if (_a1352._a1369 != _a0.VBCode && _a987._a1002(expression))
        {
            if (_a1352._a1369 == _a0.CPlusCode)
            {
                typeName = "Char";
            }
            else
            {
                typeName = "char";
            }
        }
        else if (_a1107._a1139(expression))
        {
            if (_a1107._a1148(expression) > _a1107._a1146(expression))
            {
                if (_a1352._a1369 == _a0.VBCode)
                {
                    typeName = "Double";
                }
                else
                {
                    typeName = "double";
                }
            }
            else
            {
                if (_a1352._a1369 == _a0.VBCode)
                {
                    typeName = "Integer";
                }
                else
                {
                    typeName = "int";
                }
            }
        }
        else if (_a987._a996(expression, _a1459._a1487))
        {
            // Java gets no type here, leaving all outputs "".
            if (_a1352._a1369 != _a0.JavaCode)
            {
                typeName = "System.Collections.Generic.IEnumerable";
            }
        }
        else if ((_a1352._a1370 == _a0.VBCode && expression.StartsWith("{", StringComparison.Ordinal)) ||
            (_a1352._a1370 == _a0.CSharpCode && expression.Replace(" ", "").StartsWith("new[", StringComparison.Ordinal)))
        {
            string input;
            int indOfDelim, indOfMatchingDelim;

            if (_a1352._a1370 == _a0.CSharpCode)
            {
                indOfDelim = expression.IndexOf('[');
                indOfMatchingDelim = _a987._a1047(expression, indOfDelim, BracketType.Square);

                if (indOfMatchingDelim == -1)
                {
                    return;
                }

                input = expression.Substring(indOfMatchingDelim + 1).TrimStart();

                if (!input.StartsWith("{", StringComparison.Ordinal))
                {
                    return;
                }
            }
            else
            {
                input = expression;
            }

            // Counts the run of '{' at the start, skipping whitespace, and stops at the first
            // other character. For "{{1, 2}, {3, 4}}", index 1 is '{', so arrayDepth becomes 2 and
            // firstBraceInd 1, and the scan stops at '1'.
            int firstBraceInd = 0;
            int arrayDepth = 1;
            int matchInd;
            for (matchInd = 1; matchInd < input.Length; matchInd++)
            {
                if (!Char.IsWhiteSpace(input[matchInd]))
                {
                    if (input[matchInd] != '{')
                    {
                        break;
                    }

                    firstBraceInd = matchInd;
                    arrayDepth++;
                }
            }

            string itemsStr = _a987._a1078(input, firstBraceInd, BracketType.Curly).Trim();

            if (itemsStr.Length > 0)
            {
                // Only the first element decides the element type; the rest are ignored. An
                // element of no known type gives object.
                string[] splitted = _a987._a1036(itemsStr, ',');
                string item1 = splitted[0].Trim();

                string type, typeGenericParamsStr, typeRank;
                // A nested initializer as first element adds its own arrayRank before the rank
                // built below.
                InferExpressionType(item1, out type, out typeGenericParamsStr, out typeRank);

                if (type.Length > 0)
                {
                    typeName = type;
                    genericParams = typeGenericParamsStr;
                    arrayRank = typeRank;
                }
                else if (_a1352._a1369 == _a0.CSharpCode)
                {
                    typeName = "object";
                }
                else
                {
                    typeName = "Object";
                }

                // The rank text holds _a987._a1081(arrayDepth - 1, ",") inside the brackets, which
                // is an argument of 1 for the two-level example above.
                if (_a1352._a1370 == _a0.VBCode)
                {
                    arrayRank = arrayRank + "(" + _a987._a1081(arrayDepth - 1, ",") + ")";
                }
                else
                {
                    arrayRank = arrayRank + "[" + _a987._a1081(arrayDepth - 1, ",") + "]";
                }
            }
        }
        else
        {
            // The _a1663._a925 lookup is tried only for expressions _a1107._a1164 accepts;
            // _a1663._a924 is tried whenever typeName is still empty.
            if (_a1107._a1164(expression))
            {
                _a1663._a925(expression, out typeName, out genericParams, out arrayRank);
            }

            if (typeName.Length == 0)
            {
                _a1663._a924(expression, out typeName, out genericParams, out arrayRank);
            }


            if (typeName.Length == 0)
            {
                // An index into a string-like expression yields char. For example, Visual Basic
                // "text.Chars(0)" leaves "text.Chars", whose ".Chars" suffix counts.
                if (expression.EndsWith("]", StringComparison.Ordinal) || (expression.EndsWith(")", StringComparison.Ordinal) && _a1352._a1370 == _a0.VBCode))
                {
                    int ind;
                    if (expression.EndsWith("]", StringComparison.Ordinal))
                    {
                        ind = _a987._a1048(expression, expression.Length - 1, BracketType.Square);
                    }
                    else
                    {
                        ind = _a987._a1048(expression, expression.Length - 1, BracketType.Round);
                    }
                    if (ind > -1)
                    {
                        string str = expression.Substring(0, ind).Trim();

                        if (str.Length > 0)
                        {
                            if (_a987._a1005(str) || (_a1352._a1370 == _a0.VBCode && str.EndsWith(".Chars", StringComparison.Ordinal)) ||
                                IsStringReturningMember(str) || _a987._a995(_a1663._a1717(str), "String"))
                            {
                                if (_a1352._a1369 == _a0.VBCode || _a1352._a1369 == _a0.CPlusCode)
                                {
                                    typeName = "Char";
                                }
                                else
                                {
                                    typeName = "char";
                                }
                            }
                        }
                    }
                }

                // These checks run even after the char rule above matched, and a match here
                // overwrites typeName. ToDictionary, ToList and ToArray get object placeholders
                // because the element types are not inferred.
                if (expression.EndsWith(")", StringComparison.Ordinal))
                {
                    int ind = _a987._a1048(expression, expression.Length - 1, BracketType.Round);
                    if (ind > -1)
                    {
                        string str = expression.Substring(0, ind).Trim();

                        if (_a1107._a1164(str))
                        {
                            // For example, "items.ToList()" leaves "items.ToList". If
                            // _a1107._a1164 accepts it, the result is "List" with "<object>" in
                            // C#, "(Of Object)" in Visual Basic and "<Object>" otherwise.
                            if (str.EndsWith(".ToDictionary", StringComparison.Ordinal))
                            {
                                typeName = "Dictionary";
                                if (_a1352._a1369 == _a0.CSharpCode)
                                {
                                    genericParams = "<object, object>";
                                }
                                else if (_a1352._a1369 == _a0.VBCode)
                                {
                                    genericParams = "(Of Object, Object)";
                                }
                                else
                                {
                                    genericParams = "<Object, Object>";
                                }

                                return;
                            }
                            else if (str.EndsWith(".ToList", StringComparison.Ordinal))
                            {
                                typeName = "List";
                                if (_a1352._a1369 == _a0.CSharpCode)
                                {
                                    genericParams = "<object>";
                                }
                                else if (_a1352._a1369 == _a0.VBCode)
                                {
                                    genericParams = "(Of Object)";
                                }
                                else
                                {
                                    genericParams = "<Object>";
                                }

                                return;
                            }
                            else if (str.EndsWith(".ToArray", StringComparison.Ordinal))
                            {
                                if (_a1352._a1369 == _a0.CSharpCode)
                                {
                                    typeName = "object";
                                }
                                else
                                {
                                    typeName = "Object";
                                }
                                if (_a1352._a1369 == _a0.VBCode)
                                {
                                    arrayRank = "()";
                                }
                                else
                                {
                                    arrayRank = "[]";
                                }

                                return;
                            }
                        }
                    }
                }
            }

        }
    }

    internal static bool IsStringReturningMember(string expression)
    {
        // For those following methods, when potentially string data types are returned,
        // the compiler does not confirm that the return type is the .NET String.
        // We expect a return of .NET String for these methods in the context of a program,
        // until proven otherwise.
        if (expression.EndsWith(")", StringComparison.Ordinal))
        {
            // Entries of _a1107._a1116 match only as parameterless calls, such as ".Name()".
            foreach (string item in _a1107._a1116)
            {
                if (_a987._a998(expression, "." + item + "()"))
                {
                    return true;
                }
            }

            // Entries of _a1107._a1117 match with any argument list, because the matching is done
            // on the text before the last '(' pair.
            int ind = _a987._a1048(expression, expression.Length - 1, BracketType.Round);
            if (ind > -1)
            {
                string str = expression.Substring(0, ind).TrimEnd();

                foreach (string item in _a1107._a1117)
                {
                    if (_a987._a998(str, "." + item))
                    {
                        return true;
                    }
                }
            }
        }
        else
        {
            // Without a trailing ')', entries of _a1107._a1115 match as member access.
            foreach (string item in _a1107._a1115)
            {
                if (_a987._a998(expression, "." + item))
                {
                    return true;
                }
            }

            // In Visual Basic a parameterless method may be called without parentheses, so the
            // _a1107._a1116 entries are tested in that form too.
            if (_a1352._a1370 == _a0.VBCode)
            {
                foreach (string item in _a1107._a1116)
                {
                    if (_a987._a998(expression, "." + item))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// knownQualifiers is left as it is.
    /// </summary>
    internal static void ClearTypeCaches()
    {
        referencedTypeCache.Clear();
        frameworkTypeCache.Clear();
    }

    /// <summary>
    /// Expressions starting with this., Me., MyBase., base. or super. (chosen by _a1352._a1369) are
    /// never qualifiers. Other dotted text is checked by _a213._a216, _a1663._a906,
    /// _a1352._a1356._a449, then _a1352._a1357._a449. Only that last kind of hit is cached in
    /// knownQualifiers. Undotted text counts only when it is exactly "System".
    /// </summary>
    static bool IsNamespaceOrKnownQualifier(string expression)
    {
        if (knownQualifiers.ContainsKey(expression))
        {
            return true;
        }

        if (expression.IndexOf('.') > -1)
        {        
            if (!((_a1352._a1369 == _a0.VBCode && (expression.StartsWith("Me.", StringComparison.Ordinal) ||
                expression.StartsWith("MyBase.", StringComparison.Ordinal))) ||
                (_a1352._a1369 != _a0.VBCode && expression.StartsWith("this.", StringComparison.Ordinal)) ||
                (_a1352._a1369 == _a0.CSharpCode && expression.StartsWith("base.", StringComparison.Ordinal)) ||
                (_a1352._a1369 == _a0.JavaCode && expression.StartsWith("super.", StringComparison.Ordinal))))
            {
                if (_a213._a216(expression))
                {
                    return true;
                }

                if (_a1663._a906(expression) || _a1352._a1356._a449(expression))
                {
                    return true;
                }

                if (_a1352._a1357 != null && _a1352._a1357._a449(expression))
                {
                    knownQualifiers.Add(expression, null);
                    return true;
                }
            }
        }
        else if (expression == "System")
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Dotted expressions check frameworkTypeCache, then referencedTypeCache. Non-call text that
    /// names a namespace or qualifier returns "". _a900._a911 is tried next and its result is not
    /// cached. Undotted text stops there. Calls try _a1356._a1250, _a1357._a1250, _a1356._a1256,
    /// then _a1357._a1256; other text tries _a1356._a1254, _a1356._a1256, then the same two on
    /// _a1357. Only non-empty results are cached, so misses are looked up again on every call.
    /// </summary>
    internal static string GetExpressionTypeName(string expression)
    {
        bool hasQualifier = expression.IndexOf('.') > -1;

        if (hasQualifier)
        {
            if (frameworkTypeCache.ContainsKey(expression))
            {
                return frameworkTypeCache[expression];
            }

            if (_a1352._a1357 != null)
            {
                if (referencedTypeCache.ContainsKey(expression))
                {
                    return referencedTypeCache[expression];
                }
            }
        }

        // A trailing ')' marks a call; calls skip the namespace test and use the call lookups
        // below.
        bool qualifiedMethod = expression.EndsWith(")", StringComparison.Ordinal);

        if (!qualifiedMethod && IsNamespaceOrKnownQualifier(expression))
        {
            return "";
        }

        string typeName = _a900._a911(expression);
        if (typeName.Length > 0)
        {
            return typeName;
        }

        if (!hasQualifier)
        {// Optimization Code for unqualified
            return "";
        }

        if (qualifiedMethod)
        {
            typeName = _a1352._a1356._a1250(expression);
            if (typeName.Length > 0)
            {
                if (!frameworkTypeCache.ContainsKey(expression))
                {
                    frameworkTypeCache.Add(expression, typeName);
                }

                return typeName;
            }

            if (_a1352._a1357 != null)
            {
                typeName = _a1352._a1357._a1250(expression);
                if (typeName.Length > 0)
                {
                    if (!referencedTypeCache.ContainsKey(expression))
                    {
                        referencedTypeCache.Add(expression, typeName);
                    }

                    return typeName;
                }
            }

            typeName = _a1352._a1356._a1256(expression);
            if (typeName.Length > 0)
            {
                if (!frameworkTypeCache.ContainsKey(expression))
                {
                    frameworkTypeCache.Add(expression, typeName);
                }

                return typeName;
            }

            if (_a1352._a1357 != null)
            {
                typeName = _a1352._a1357._a1256(expression);
                if (typeName.Length > 0)
                {
                    if (!referencedTypeCache.ContainsKey(expression))
                    {
                        referencedTypeCache.Add(expression, typeName);
                    }

                    return typeName;
                }
            }
        }

        if (!qualifiedMethod)
        {
            typeName = _a1352._a1356._a1254(expression);
            if (typeName.Length > 0)
            {
                if (!frameworkTypeCache.ContainsKey(expression))
                {
                    frameworkTypeCache.Add(expression, typeName);
                }

                return typeName;
            }

            typeName = _a1352._a1356._a1256(expression);
            if (typeName.Length > 0)
            {
                if (!frameworkTypeCache.ContainsKey(expression))
                {
                    frameworkTypeCache.Add(expression, typeName);
                }

                return typeName;
            }

            if (_a1352._a1357 != null)
            {
                typeName = _a1352._a1357._a1254(expression);
                if (typeName.Length > 0)
                {
                    if (!referencedTypeCache.ContainsKey(expression))
                    {
                        referencedTypeCache.Add(expression, typeName);
                    }

                    return typeName;
                }

                typeName = _a1352._a1357._a1256(expression);
                if (typeName.Length > 0)
                {
                    if (!referencedTypeCache.ContainsKey(expression))
                    {
                        referencedTypeCache.Add(expression, typeName);
                    }

                    return typeName;
                }
            }
        }

        return "";
    }

    /// <summary>
    /// Follows the same lookup order as GetExpressionTypeName but reads and fills no cache. Each
    /// callee must assign the out values, so after a false return they may hold whatever the last
    /// failed lookup wrote; callers should read them only when true is returned.
    /// </summary>
    internal static bool TryGetExpressionTypeParts(string expression, out string typeName, out string genericParams)
    {
        typeName = "";
        genericParams = "";

        bool qualifiedMethod = expression.EndsWith(")", StringComparison.Ordinal);

        // Here the namespace test runs before the dotted check, so an unqualified "System" also
        // returns false at this point.
        if (!qualifiedMethod && IsNamespaceOrKnownQualifier(expression))
        {
            return false;
        }

        if (_a900._a912(expression, out typeName, out genericParams))
        {
            return true;
        }

        bool hasQualifier = expression.IndexOf('.') > -1;

        if (!hasQualifier)
        {
            // Optimization Code for unqualified
            return false;
        }

        if (qualifiedMethod)
        {
            if (_a1352._a1356._a1251(expression, out typeName, out genericParams))
            {
                return true;
            }

            if (_a1352._a1357 != null)
            {
                if (_a1352._a1357._a1251(expression, out typeName, out genericParams))
                {
                    return true;
                }
            }

            if (_a1352._a1356._a1257(expression, out typeName, out genericParams))
            {
                return true;
            }

            if (_a1352._a1357 != null)
            {
                if (_a1352._a1357._a1257(expression, out typeName, out genericParams))
                {
                    return true;
                }
            }
        }

        if (!qualifiedMethod)
        {
            if (_a1352._a1356._a1255(expression, out typeName, out genericParams))
            {
                return true;
            }

            if (_a1352._a1356._a1257(expression, out typeName, out genericParams))
            {
                return true;
            }

            if (_a1352._a1357 != null)
            {
                if (_a1352._a1357._a1255(expression, out typeName, out genericParams))
                {
                    return true;
                }

                if (_a1352._a1357._a1257(expression, out typeName, out genericParams))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Case-insensitive when _a1352._a1370 is Visual Basic, exact otherwise, so "intptr" is
    /// accepted only there. UIntPtr is not matched.
    /// </summary>
    internal static bool IsIntPtrType(string typeName)
    {
        if (_a1352._a1370 == _a0.VBCode)
        {
            switch (typeName.ToUpper())
            {
                case "INTPTR":
                case "SYSTEM.INTPTR":
                    return true;
            }
        }
        else
        {
            switch (typeName)
            {
                case "IntPtr":
                case "System.IntPtr":
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// type.FullName must be non-null. For generic types the arity is stripped from both names. For
    /// example, "Outer+Inner`1" gives "Inner" and "Outer.Inner", while a type nested in a generic,
    /// "Outer`1+Inner", becomes "Outer`1.Inner" and so gives an empty fullName.
    /// </summary>
    internal static void GetTypeNames(System.Type type, out string name, out string fullName)
    {
        if (type.IsGenericType)
        {
            name = StripGenericArity(type.Name);
            fullName = StripGenericArity(type.FullName.Replace('+', '.'));
        }
        else
        {
            name = type.Name;
            fullName = type.FullName.Replace('+', '.');
        }
    }


    /// <summary>
    /// A null base type (an interface or System.Object) gives two empty strings. A base whose
    /// FullName is null, as with a base built from the derived type's own type parameters, reuses
    /// baseName as baseFullName.
    /// </summary>
    internal static void GetBaseTypeNames(System.Type type, out string baseName, out string baseFullName)
    {
        if (type.BaseType != null)
        {
            if (type.BaseType.IsGenericType)
            {
                baseName = StripGenericArity(type.BaseType.Name);
            }
            else
            {
                baseName = type.BaseType.Name;
            }

            if (type.BaseType.FullName == null)
            {
                baseFullName = baseName;
            }
            else if (type.BaseType.IsGenericType)
            {
                baseFullName = StripGenericArity(type.BaseType.FullName.Replace('+', '.'));
            }
            else
            {
                baseFullName = type.BaseType.FullName.Replace('+', '.');
            }
        }
        else
        {
            baseName = "";
            baseFullName = "";
        }
    }


    /// <summary>
    /// Exact, case-sensitive lookup among the four full names in specialCollectionTypes.
    /// </summary>
    internal static bool IsSpecialCollectionType(string typeName)
    {
        return specialCollectionTypes.ContainsKey(typeName);
    }

    /// <summary>
    /// Exact full names only; short names and derived types return false.
    /// </summary>
    internal static bool IsFormOrControlType(string typeName)
    {
        if (typeName == "System.Windows.Forms.Form" || typeName == "System.Windows.Forms.Control")
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Loads the framework list first so that the domain snapshot below includes those assemblies.
    /// Each non-excluded assembly is wrapped and appended; the list is not cleared, so a second
    /// call appends the assemblies again. Exceptions still propagate, but the finally block sets
    /// TypeInfoExtracted on every exit.
    /// </summary>
    internal static void ExtractFrameworkTypeInfo(List<_a1259> assemblyInfos)
    {
        try
        {
            LoadFrameworkAssemblies();

            // Loop thru the currently available assemblies in the current app domain.
            foreach (Assembly loadedAssembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!IsExcludedAssembly(loadedAssembly.FullName))
                {
                    assemblyInfos.Add(new _a1259(loadedAssembly));
                }
            }

            _a1352._a1357._a1227();
            _a1352._a1357._a1228();

        }
        finally
        {
            TypeInfoExtracted = true;
        }
    }

    /// <summary>
    /// Returns early when all assemblies are wanted and the counts already match; only the counts
    /// are compared, not the contents. Otherwise it clears and rebuilds selectedAssemblies in the
    /// order of allAssemblies: every entry, or mscorlib and System, System.Web when includeWeb is
    /// set, and any whose _a1272 _a943._a945 accepts.
    /// </summary>
    internal static void FilterAssemblies(List<_a1259> allAssemblies, List<_a1259> selectedAssemblies, bool includeWeb, bool includeAll)
    {
        if (includeAll && selectedAssemblies.Count == allAssemblies.Count)
        {
            return;
        }

        selectedAssemblies.Clear();

        foreach (_a1259 assemblyInfo in allAssemblies)
        {
            if (includeAll)
            {
                selectedAssemblies.Add(assemblyInfo);
            }
            else if (assemblyInfo._a1272 == "mscorlib" || assemblyInfo._a1272 == "System")
            {
                selectedAssemblies.Add(assemblyInfo);
            }
            else if (includeWeb && assemblyInfo._a1272 == "System.Web")
            {
                selectedAssemblies.Add(assemblyInfo);
            }
            else if (_a943._a945(assemblyInfo._a1272))
            {
                selectedAssemblies.Add(assemblyInfo);
            }
        }
    }

    /// <summary>
    /// The caller owns the cache. Unqualified expressions, call-shaped expressions for MemberKind._a909,
    /// and expressions _a987._a1087 cannot split return "" without caching; once split, both hits
    /// and misses ("") are cached. The first assembly in list order that yields a type wins.
    /// resolvedQualifier is passed by ref through the loop, so a qualifier resolved by one assembly
    /// is seen by the next.
    /// </summary>
    internal static string FindMemberType(string expression, List<_a1259> assemblyInfos, Dictionary<string, string> cache, bool unused, MemberKind memberKind)
    {
        if (expression.IndexOf('.') == -1)
        {
            return "";
        }

        // The test is against MemberKind.Methods; such call-shaped input returns "" before the
        // cache is read.
        if (memberKind == MemberKind.Methods && expression.EndsWith(")", StringComparison.Ordinal))
        {
            return "";
        }

        // Every key added below is checked first, so the later Add calls cannot meet a duplicate
        // from this method.
        if (cache.ContainsKey(expression))
        {
            return cache[expression];
        }

        string qualifier;
        bool isValid;
        string memberName;

        // A false isValid or an empty qualifier returns "" before any assembly is asked.
        _a987._a1087(expression, out qualifier, out memberName, out isValid);

        if (!isValid || qualifier.Length == 0)
        {
            return "";
        }

        string resolvedQualifier = null;

        foreach (_a1259 assemblyInfo in assemblyInfos)
        {
            string memberType = assemblyInfo._a445(expression, memberName, ref resolvedQualifier, qualifier, memberKind);

            if (memberType.Length > 0)
            {
                cache.Add(expression, memberType);

                return memberType;
            }
        }

        cache.Add(expression, "");

        return "";
    }

    /// <summary>
    /// The same early exits as FindMemberType but with no cache; the first assembly whose _a446
    /// returns true wins. On false the out values hold whatever the last _a446 call wrote.
    /// </summary>
    internal static bool TryFindMemberTypeParts(string expression, List<_a1259> assemblyInfos, MemberKind memberKind, out string typeName, out string genericParams)
    {
        typeName = "";
        genericParams = "";

        if (expression.IndexOf('.') == -1)
        {
            return false;
        }

        if (memberKind == MemberKind.Methods && expression.EndsWith(")", StringComparison.Ordinal))
        {
            return false;
        }

        string qualifier;
        bool isValid;
        string memberName;

        _a987._a1087(expression, out qualifier, out memberName, out isValid);

        if (!isValid || qualifier.Length == 0)
        {
            return false;
        }

        string resolvedQualifier = null;

        foreach (_a1259 assemblyInfo in assemblyInfos)
        {
            if (assemblyInfo._a446(expression, memberName, ref resolvedQualifier, qualifier, memberKind, out typeName, out genericParams))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Caches true and false answers per expression; unlike FindMemberType, an expression that
    /// fails the split is not cached. The caller's dictionary should belong to this question alone,
    /// because keys are raw expressions and IsStaticMemberName uses the same key shape.
    /// </summary>
    internal static bool IsMemberName(string expression, List<_a1259> assemblyInfos, Dictionary<string, bool> cache, bool unused, MemberKind memberKind)
    {
        if (expression.IndexOf('.') == -1)
        {
            return false;
        }

        if (memberKind == MemberKind.Methods && expression.EndsWith(")", StringComparison.Ordinal))
        {
            return false;
        }

        if (cache.ContainsKey(expression))
        {
            return cache[expression];
        }

        string qualifier;
        bool isValid;
        string memberName;

        _a987._a1087(expression, out qualifier, out memberName, out isValid);

        if (!isValid || qualifier.Length == 0)
        {
            return false;
        }

        string resolvedQualifier = null;

        foreach (_a1259 assemblyInfo in assemblyInfos)
        {
            if (assemblyInfo._a447(expression, memberName, ref resolvedQualifier, qualifier, memberKind))
            {
                cache.Add(expression, true);

                return true;
            }
        }

        cache.Add(expression, false);

        return false;
    }

    /// <summary>
    /// Same flow and caching as IsMemberName, but asks each assembly through _a448.
    /// </summary>
    internal static bool IsStaticMemberName(string expression, List<_a1259> assemblyInfos, Dictionary<string, bool> cache, bool unused, MemberKind memberKind)
    {
        if (expression.IndexOf('.') == -1)
        {
            return false;
        }

        if (memberKind == MemberKind.Methods && expression.EndsWith(")", StringComparison.Ordinal))
        {
            return false;
        }

        if (cache.ContainsKey(expression))
        {
            return cache[expression];
        }

        string qualifier;
        bool isValid;
        string memberName;

        _a987._a1087(expression, out qualifier, out memberName, out isValid);

        if (!isValid || qualifier.Length == 0)
        {
            return false;
        }

        string resolvedQualifier = null;

        foreach (_a1259 assemblyInfo in assemblyInfos)
        {
            if (assemblyInfo._a448(expression, memberName, ref resolvedQualifier, qualifier, memberKind))
            {
                cache.Add(expression, true);

                return true;
            }
        }

        cache.Add(expression, false);

        return false;
    }

    /// <summary>
    /// Asks each assembly with the full name and the segment after the last dot;
    /// "System.Collections" is asked with "Collections". A trailing dot returns false without
    /// caching. An empty name also returns false, since LastIndexOf gives -1, which equals Length -
    /// 1. Keep this cache apart from the type-name caches, because the keys are plain names.
    /// </summary>
    internal static bool IsNamespace(string name, List<_a1259> assemblyInfos, Dictionary<string, bool> cache)
    {
        if (cache.ContainsKey(name))
        {
            return cache[name];
        }

        int dotInd = name.LastIndexOf('.');

        if (dotInd == name.Length - 1)
        {
            return false;
        }

        string lastPart;

        if (dotInd == -1)
        {
            lastPart = name;
        }
        else
        {
            lastPart = name.Substring(dotInd + 1);
        }

        foreach (_a1259 assemblyInfo in assemblyInfos)
        {
            if (assemblyInfo._a449(name, lastPart))
            {
                cache.Add(name, true);

                return true;
            }
        }

        cache.Add(name, false);

        return false;
    }

    /// <summary>
    /// Same flow as IsNamespace, but asks each assembly through _a144.
    /// </summary>
    internal static bool IsTypeName(string name, List<_a1259> assemblyInfos, Dictionary<string, bool> cache)
    {
        if (cache.ContainsKey(name))
        {
            return cache[name];
        }

        int dotInd = name.LastIndexOf('.');

        if (dotInd == name.Length - 1)
        {
            return false;
        }

        string lastPart;

        if (dotInd == -1)
        {
            lastPart = name;
        }
        else
        {
            lastPart = name.Substring(dotInd + 1);
        }

        foreach (_a1259 assemblyInfo in assemblyInfos)
        {
            if (assemblyInfo._a144(name, lastPart))
            {
                cache.Add(name, true);

                return true;
            }
        }

        cache.Add(name, false);

        return false;
    }

    /// <summary>
    /// No splitting: the whole name goes to _a451, and both answers are cached.
    /// </summary>
    internal static bool IsFullTypeName(string name, List<_a1259> assemblyInfos, Dictionary<string, bool> cache)
    {
        if (cache.ContainsKey(name))
        {
            return cache[name];
        }

        foreach (_a1259 assemblyInfo in assemblyInfos)
        {
            if (assemblyInfo._a451(name))
            {
                cache.Add(name, true);

                return true;
            }
        }

        cache.Add(name, false);

        return false;
    }

    /// <summary>
    /// Same flow as IsNamespace, but asks each assembly through _a143.
    /// </summary>
    internal static bool IsGenericTypeName(string name, List<_a1259> assemblyInfos, Dictionary<string, bool> cache)
    {
        if (cache.ContainsKey(name))
        {
            return cache[name];
        }

        int dotInd = name.LastIndexOf('.');

        if (dotInd == name.Length - 1)
        {
            return false;
        }

        string lastPart;

        if (dotInd == -1)
        {
            lastPart = name;
        }
        else
        {
            lastPart = name.Substring(dotInd + 1);
        }

        foreach (_a1259 assemblyInfo in assemblyInfos)
        {
            if (assemblyInfo._a143(name, lastPart))
            {
                cache.Add(name, true);

                return true;
            }
        }

        cache.Add(name, false);

        return false;
    }

    /// <summary>
    /// Like IsFullTypeName, but asks each assembly through _a453.
    /// </summary>
    internal static bool IsFullGenericTypeName(string name, List<_a1259> assemblyInfos, Dictionary<string, bool> cache)
    {
        if (cache.ContainsKey(name))
        {
            return cache[name];
        }

        foreach (_a1259 assemblyInfo in assemblyInfos)
        {
            if (assemblyInfo._a453(name))
            {
                cache.Add(name, true);

                return true;
            }
        }

        cache.Add(name, false);

        return false;
    }

    /// <summary>
    /// ShortName is what the fallback in LoadFrameworkAssemblies compares; LoadName is the display
    /// string passed to Assembly.Load.
    /// </summary>
    private class FrameworkAssembly
    {
        internal string ShortName;
        internal string LoadName;

        internal FrameworkAssembly(string shortName, string loadName)
        {
            ShortName = shortName;
            LoadName = loadName;
        }
    }

}
