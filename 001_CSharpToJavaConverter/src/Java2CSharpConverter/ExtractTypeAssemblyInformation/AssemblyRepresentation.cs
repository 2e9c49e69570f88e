/*
 * Keeps a set of .NET assembly wrappers and answers type, namespace and member questions by asking
 * each active wrapper in turn, with the first positive answer winning. AddAssembly registers
 * wrappers in loadedAssemblies and in the active list assemblies. For a core instance,
 * SelectAssemblies can rebuild the active list from the code being converted. Any selected wrapper
 * that is not yet loaded is loaded on a background thread while the caller waits. Many lookups
 * store their results, negative ones included, in per-name dictionaries until ClearCaches runs.
 * Full-name lookups also remember which wrapper answered, so later calls for that name go straight
 * to it. The Process* methods scan a source line dot by dot and let the first matching wrapper
 * rewrite the line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace Java2CSharpConverter.ExtractTypeAssemblyInformation
{
    /// <summary>
    /// Lookups only consult the assemblies list. loadedAssemblies holds everything ever added and
    /// is the pool that SelectAssemblies chooses from.
    /// </summary>
    internal class AssemblyRepresentation
    {
        /// <summary>
        /// Lines longer than this many characters get a per-call set of identifier positions that
        /// no assembly matched, so repeated lookups are skipped. The test is strictly greater, so a
        /// 400-character line is not cached and a 401-character line is.
        /// </summary>
        private const int IDENTIFIER_CACHING_LIMIT = 400;

        /// <summary>
        /// When true, SelectAssemblies may replace the active list. The Process* methods also
        /// return at once unless Program.canProcessAssemblies is set.
        /// </summary>
        private bool isCoreAssembly;

        /// <summary>
        /// Set by SelectAssemblies just before the loading thread starts, and read only by
        /// LoadSelectedAssemblies on that thread.
        /// </summary>
        private List<AssemblyWrapper> assembliesToLoad;
        /// <summary>
        /// Polled through IsLoadingFinished by the silent-mode sleep loop or the wait dialog. It is
        /// reset to false before each background load.
        /// </summary>
        private bool loadingFinished;

        private List<AssemblyWrapper> loadedAssemblies = new List<AssemblyWrapper>();
        private List<AssemblyWrapper> assemblies = new List<AssemblyWrapper>();

        /// <summary>
        /// Each of these maps an input string to a cached answer, negative answers included. The
        /// isAssemblyTypeCache map is shared by IsAssemblyTypeName and IsAssemblyType(string), and
        /// containsTypeCache by ContainsTypeName and ContainsType, so a key written by one method
        /// is returned by the other.
        /// </summary>
        private Dictionary<string, bool> knownTypeCache = new Dictionary<string, bool>();
        private Dictionary<string, bool> isAssemblyTypeCache = new Dictionary<string, bool>();
        private Dictionary<string, bool> containsTypeCache = new Dictionary<string, bool>();
        /// <summary>
        /// An empty string is stored when no assembly reports an ambiguous type, and that empty
        /// string is what callers receive on a cache hit.
        /// </summary>
        private Dictionary<string, string> ambiguousTypeCache = new Dictionary<string, string>();
        private Dictionary<string, bool> isTypeEnumeratedCache = new Dictionary<string, bool>();

        /// <summary>
        /// Remembers which wrapper first answered a full-name query. GetFullMembers,
        /// IsAssemblyType(string), ContainsType and GetConversionTypes all read and write it.
        /// ClearCaches does not empty it, so a mapping lasts for the life of the instance.
        /// </summary>
        private Dictionary<string, AssemblyWrapper> namespaceContainingTypeCache = new Dictionary<string, AssemblyWrapper>();

        internal AssemblyRepresentation(bool isCoreAssembly)
        {
            this.isCoreAssembly = isCoreAssembly;
        }

        internal void OutputMethodModifierSpecialCases()
        {
            SpecialCaseGenerator.Output(loadedAssemblies, assemblies);
        }
        internal void GenerateEnumValueSpecialCases()
        {
            SpecialCaseGenerator.GenerateEnumValueSpecialCases(assemblies);
        }
        /// <summary>
        /// Returns null when the name has never been mapped, which tells callers to scan every
        /// active assembly instead.
        /// </summary>
        private AssemblyWrapper GetNamespaceContainingType(string fullName)
        {
            if (namespaceContainingTypeCache.ContainsKey(fullName))
                return namespaceContainingTypeCache[fullName];
            return null;
        }
        /// <summary>
        /// The first mapping wins, and later calls for the same name are ignored, so a name stays
        /// bound to the assembly that answered first.
        /// </summary>
        private void CacheNamespaceContainingType(string fullName, AssemblyWrapper assembly)
        {
            if (!namespaceContainingTypeCache.ContainsKey(fullName))
                namespaceContainingTypeCache.Add(fullName, assembly);
        }
        /// <summary>
        /// A plain substring search, so "System.Net" also matches code that mentions
        /// "System.Net.Http". Each namespace in frameworkAssemblyNamespaces starts with "System.",
        /// so when the code lacks that text none could match and the search is skipped.
        /// </summary>
        private static bool ContainsAnyNamespace(string code, string[] namespaces, bool codeUsesSystemNamespaces)
        {
            if (codeUsesSystemNamespaces)
            {
                foreach (string namespaceName in namespaces)
                {
                    if (code.Contains(namespaceName))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Assemblies missing from frameworkAssemblyNamespaces are never chosen here. The three WPF
        /// assemblies are forced in when SpecialCaseGenerator.includeWpfAssemblies is set.
        /// Otherwise an assembly is used when the code contains one of its namespaces. For example,
        /// code containing "System.IO.Compression.ZipFile" selects both System.IO.Compression and
        /// System.IO.Compression.FileSystem.
        /// </summary>
        private static bool IsFrameworkAssemblyUsed(string assemblyName, string code, bool codeUsesSystemNamespaces)
        {
            string[] namespaces;
            if (!frameworkAssemblyNamespaces.TryGetValue(assemblyName, out namespaces))
                return false;

            bool isWpfAssembly = assemblyName == "PresentationCore" || assemblyName == "PresentationFramework" || assemblyName == "WindowsBase";
            if (isWpfAssembly && SpecialCaseGenerator.includeWpfAssemblies)
                return true;

            if (ContainsAnyNamespace(code, namespaces, codeUsesSystemNamespaces))
                return true;

            // PresentationFramework is also selected for code that mentions Microsoft.Win32, even
            // when none of its listed namespaces appear.
            return assemblyName == "PresentationFramework" && code.Contains("Microsoft.Win32");
        }
        /// <summary>
        /// The wrapper is always added to the active list. It is queued for loading and initialized
        /// from its framework file location only when it has not been loaded before, so a second
        /// selection of the same wrapper costs nothing.
        /// </summary>
        private void SelectAssembly(AssemblyWrapper assembly, List<AssemblyWrapper> assembliesToLoadNow)
        {
            assemblies.Add(assembly);
            if (!assembly.IsLoaded)
            {
                assembliesToLoadNow.Add(assembly);
                assembly.Initialize(SpecialCaseGenerator.GetFrameworkAssemblyLocation(assembly.FileName));
            }
        }
        /// <summary>
        /// Only core instances rebuild their list. mscorlib and System are always kept without
        /// being queued for loading. With includeFrameworkAssemblies, System.Core and
        /// frameworkDependencies are always taken, and other assemblies are matched against the
        /// code. Code with no dot selects none of those others. The coreDependencies and
        /// referenced-assembly branches are reached only when includeFrameworkAssemblies is false.
        /// </summary>
        internal void SelectAssemblies(bool includeFrameworkAssemblies, string code, bool includeCoreDependencies)
        {
            if (!isCoreAssembly)
                return;

            bool codeUsesSystemNamespaces = code.Contains("System.");
            // The active list is emptied here, so any assembly not re-selected below drops out of
            // every lookup. The lookup caches are not cleared by this method.
            assemblies.Clear();
            List<AssemblyWrapper> assembliesToLoadNow = new List<AssemblyWrapper>();

            foreach (AssemblyWrapper assembly in loadedAssemblies)
            {
                if (assembly.Name == "mscorlib" || assembly.Name == "System")
                {
                    assemblies.Add(assembly);
                }
                else if (includeFrameworkAssemblies)
                {
                    bool isUsed;
                    // When the code has no dot at all, no namespace can appear in it, so the loop
                    // moves on without calling IsFrameworkAssemblyUsed.
                    if (assembly.Name == "System.Core" || frameworkDependencies.Contains(assembly.Name))
                        isUsed = true;
                    else if (code.IndexOf('.') == -1)
                        continue;
                    else
                        isUsed = IsFrameworkAssemblyUsed(assembly.Name, code, codeUsesSystemNamespaces);

                    if (isUsed)
                        SelectAssembly(assembly, assembliesToLoadNow);
                }
                else if (includeCoreDependencies && coreDependencies.Contains(assembly.Name))
                {
                    SelectAssembly(assembly, assembliesToLoadNow);
                }
                else if (AssemblyReferences.IsReferenced(assembly.Name))
                {
                    SelectAssembly(assembly, assembliesToLoadNow);
                }
            }

            // Wrappers that still need loading are handed to a background thread. The caller then
            // blocks until that thread sets loadingFinished.
            if (assembliesToLoadNow.Count > 0)
            {
                loadingFinished = false;
                assembliesToLoad = assembliesToLoadNow;
                Thread loadingThread = new Thread(new ThreadStart(LoadSelectedAssemblies));
                loadingThread.Start();
                // In silent mode the thread polls every 200 ms instead of showing UI. A caller
                // therefore waits at least one 200 ms sleep whenever loading has not already
                // finished on the first check.
                if (_Application.silentMode)
                {
                    while (!IsLoadingFinished())
                    {
                        Thread.Sleep(200);
                    }
                    return;
                }
                // The dialog is modal over the main form and is given IsLoadingFinished as its
                // wait condition.
                WaitDialog waitDialog = new WaitDialog("Extracting .NET Framework Type Information...", "Please wait for the extraction of .NET framework type information", new WaitCondition(IsLoadingFinished));
                waitDialog.ShowDialog(_Application.mainForm);
                return;
            }
            // Cleared when nothing needed loading, so a later LoadSelectedAssemblies call finds no
            // stale list.
            assembliesToLoad = null;
        }
        /// <summary>
        /// Runs on the loading thread. Classes are loaded for every queued wrapper before members
        /// are loaded for any of them, the same two-pass order used by LoadTypeInformation and
        /// LoadMembersInformation.
        /// </summary>
        private void LoadSelectedAssemblies()
        {
            try
            {
                if (assembliesToLoad == null || assembliesToLoad.Count == 0)
                    return;
                foreach (AssemblyWrapper assembly in assembliesToLoad)
                {
                    assembly.LoadClasses();
                }
                foreach (AssemblyWrapper assembly in assembliesToLoad)
                {
                    assembly.LoadMembers();
                }
            }
            finally
            {
                loadingFinished = true;
            }
        }
        internal bool IsLoadingFinished()
        {
            return loadingFinished;
        }
        /// <summary>
        /// Empties only the per-name answer caches. The namespaceContainingTypeCache
        /// type-to-assembly map is left intact.
        /// </summary>
        internal void ClearCaches()
        {
            knownTypeCache.Clear();
            isAssemblyTypeCache.Clear();
            containsTypeCache.Clear();
            ambiguousTypeCache.Clear();
            isTypeEnumeratedCache.Clear();
        }
        /// <summary>
        /// Returns false when the wrapper reports the location as invalid. A valid wrapper goes
        /// into both lists, and List.Contains compares through the wrapper's equality so an equal
        /// wrapper is not added twice. The assembly is active at once, even for a core instance
        /// that has not run SelectAssemblies.
        /// </summary>
        internal bool AddAssembly(string assemblyLocation, bool isFramework)
        {
            bool isValid;
            AssemblyWrapper assemblyInformation = new AssemblyWrapper(assemblyLocation, isFramework, out isValid);
            if (isValid && assemblyInformation != null)
            {
                if (!loadedAssemblies.Contains(assemblyInformation))
                    loadedAssemblies.Add(assemblyInformation);
                if (!assemblies.Contains(assemblyInformation))
                    assemblies.Add(assemblyInformation);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Loads classes for every active assembly. LoadMembersInformation is the second pass and
        /// is called after this one, matching the order in LoadSelectedAssemblies.
        /// </summary>
        internal void LoadTypeInformation()
        {
            foreach (AssemblyWrapper s in assemblies)
            {
                s.LoadClasses();
            }
        }
        internal void LoadMembersInformation()
        {
            foreach (AssemblyWrapper s in assemblies)
            {
                s.LoadMembers();
            }
        }

        /// <summary>
        /// The type name is lowercased before each wrapper sees it, while the namespace is passed
        /// as given. This overload caches nothing.
        /// </summary>
        internal bool IsAssemblyType(string fullNameSpace, string name)
        {
            string nameLower = name.ToLower();
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.IsAssemblyType(fullNameSpace, nameLower))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// These two scan all active assemblies without caching. GetMembers returns the first
        /// non-null list, and null when no assembly has the type for that project id.
        /// </summary>
        internal bool HasMembers(string fullName, string projectId)
        {
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.HasMembers(fullName, projectId))
                    return true;
            }
            return false;
        }
        internal List<MemberReferenceHolder> GetMembers(string fullName, string projectId)
        {
            List<MemberReferenceHolder> members;
            foreach(AssemblyWrapper assembly in assemblies)
            {
                members = assembly.GetMembers(fullName, projectId);
                if (members != null)
                    return members;
            }
            return null;
        }
        /// <summary>
        /// When a name is already mapped, only that wrapper is asked, and a null from it is
        /// returned without trying the others. Otherwise the first wrapper that returns members
        /// becomes the mapped owner.
        /// </summary>
        internal List<MemberReferenceHolder> GetFullMembers(string fullName)
        {
            AssemblyWrapper containingAssembly = GetNamespaceContainingType(fullName);
            List<MemberReferenceHolder> members;
            if (containingAssembly != null)
            {
                members = containingAssembly.GetFullMembers(fullName);
                if (members != null)
                    return members;
            }
            else
            {
                foreach (AssemblyWrapper assembly in assemblies)
                {
                    members = assembly.GetFullMembers(fullName);
                    if (members != null)
                    {
                        CacheNamespaceContainingType(fullName, assembly);
                        return members;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns true when the line starts with a qualified name whose namespace part is known to
        /// an active assembly. That namespace is the text before the last dot, lowercased. For a
        /// leading text of "System.IO.File", ContainsNamespace receives "system.io".
        /// </summary>
        internal bool StartsWithAssemblyNamespace(string line)
        {
            if (line.IndexOf('.') == -1)
                return false;

            string leadingText = StringUtility.LeadingText(line, -1, ParseOptions.None).Trim();
            if (leadingText.Length == 0)
                return false;

            // The leading text must either cover the whole line or be followed directly by a '|'
            // character. Anything else after it rejects the line.
            if (leadingText.Length < line.Length && line[leadingText.Length] != '|')
                return false;

            int lastDotIndex = leadingText.LastIndexOf('.');
            if (lastDotIndex == -1)
                return false;

            string namespaceName = leadingText.Substring(0, lastDotIndex).ToLower();
            if (namespaceName.Length == 0)
                return false;

            return ContainsNamespace(namespaceName);
        }
        internal bool ContainsNamespace(string fullNameSpace)
        {
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.ContainsNamespace(fullNameSpace))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// The answer is cached under the original casing, while wrappers receive both the original
        /// and the lowercased name.
        /// </summary>
        internal bool IsAssemblyTypeName(string name)
        {
            if (isAssemblyTypeCache.ContainsKey(name))
                return isAssemblyTypeCache[name];
            string nameLower = name.ToLower();
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.IsAssemblyTypeName(name, nameLower))
                {
                    isAssemblyTypeCache.Add(name, true);
                    return true;
                }
            }
            isAssemblyTypeCache.Add(name, false);
            return false;
        }
        /// <summary>
        /// Cached answers are checked first. A name with a known owner is tested only against that
        /// wrapper, and a miss there is cached as false without scanning the others. Otherwise the
        /// first wrapper that claims the type becomes its owner.
        /// </summary>
        internal bool IsAssemblyType(string fullName)
        {
            if (isAssemblyTypeCache.ContainsKey(fullName))
                return isAssemblyTypeCache[fullName];
            AssemblyWrapper containingAssembly = GetNamespaceContainingType(fullName);
            if (containingAssembly != null)
            {
                if (containingAssembly.IsAssemblyType(fullName))
                {
                    isAssemblyTypeCache.Add(fullName, true);
                    return true;
                }
            }
            else
            {
                foreach (AssemblyWrapper assembly in assemblies)
                {
                    if (assembly.IsAssemblyType(fullName))
                    {
                        isAssemblyTypeCache.Add(fullName, true);
                        CacheNamespaceContainingType(fullName, assembly);
                        return true;
                    }
                }
            }
            isAssemblyTypeCache.Add(fullName, false);
            return false;
        }
        /// <summary>
        /// Same shape as IsAssemblyTypeName but uses containsTypeCache, which ContainsType also
        /// writes under full names.
        /// </summary>
        internal bool ContainsTypeName(string name)
        {
            if (containsTypeCache.ContainsKey(name))
                return containsTypeCache[name];
            string nameLower = name.ToLower();
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.ContainsTypeName(name, nameLower))
                {
                    containsTypeCache.Add(name, true);
                    return true;
                }
            }
            containsTypeCache.Add(name, false);
            return false;
        }
        /// <summary>
        /// Follows the same owner-first rule as IsAssemblyType(string), recording the owner on the
        /// first hit.
        /// </summary>
        internal bool ContainsType(string fullName)
        {
            if (containsTypeCache.ContainsKey(fullName))
                return containsTypeCache[fullName];
            AssemblyWrapper containingAssembly = GetNamespaceContainingType(fullName);
            if (containingAssembly != null)
            {
                if (containingAssembly.ContainsType(fullName))
                {
                    containsTypeCache.Add(fullName, true);
                    return true;
                }
            }
            else
            {
                foreach (AssemblyWrapper assembly in assemblies)
                {
                    if (assembly.ContainsType(fullName))
                    {
                        containsTypeCache.Add(fullName, true);
                        CacheNamespaceContainingType(fullName, assembly);
                        return true;
                    }
                }
            }
            containsTypeCache.Add(fullName, false);
            return false;
        }
        /// <summary>
        /// A method name counts as contained when any single active assembly reports it. The result
        /// is not cached.
        /// </summary>
        internal bool ContainsMethod(string methodName)
        {
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.ContainsMethod(methodName))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Both true and false answers are cached, and they stay in effect until ClearCaches runs.
        /// </summary>
        internal bool IsEnumeratedType(string fullName)
        {
            if (isTypeEnumeratedCache.ContainsKey(fullName))
                return isTypeEnumeratedCache[fullName];
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.IsEnumeratedType(fullName))
                {
                    isTypeEnumeratedCache.Add(fullName, true);
                    return true;
                }
            }
            isTypeEnumeratedCache.Add(fullName, false);
            return false;
        }
        /// <summary>
        /// Only a name that carries a type argument and a non-empty qualified type is searched.
        /// Names with both an array part and a type argument are rejected before any assembly is
        /// asked. The str value passes by reference through every wrapper, so what one wrapper
        /// stores is seen by the next. nameSearched ends with the value from the last wrapper
        /// asked.
        /// </summary>
        internal bool GetFullName(string fullNamespace, out bool nameSearched)
        {
            nameSearched = false;

            string qualifiedFullType, innerType;
            bool hasArrayAndOrTypeArgument, hasTypeArgument;
            Utility.SeparateTypeArgumentsFromType(ref fullNamespace, out qualifiedFullType, out innerType, out hasTypeArgument, out hasArrayAndOrTypeArgument);
            if (!hasTypeArgument || qualifiedFullType.Length == 0)
                return false;

            if (hasArrayAndOrTypeArgument)
                return false;

            string str = null;
            foreach(AssemblyWrapper assembly in assemblies)
            {
                if (assembly.GetFullName(fullNamespace, innerType, ref str, qualifiedFullType, out nameSearched))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Same filtering and scan as the two-output overload. transformedType starts empty and
        /// keeps whatever the last wrapper asked wrote into it.
        /// </summary>
        internal bool GetFullName(string fullNamespace, out bool nameSearched, out string transformedType)
        {
            nameSearched = false;
            transformedType = "";

            string qualifiedFullType, innerType;
            bool hasArrayAndOrTypeArgument, hasTypeArgument;
            Utility.SeparateTypeArgumentsFromType(ref fullNamespace, out qualifiedFullType, out innerType, out hasTypeArgument, out hasArrayAndOrTypeArgument);
            if (!hasTypeArgument || qualifiedFullType.Length == 0)
                return false;

            if (hasArrayAndOrTypeArgument)
                return false;

            string str = null;
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.GetFullName(fullNamespace, innerType, ref str, qualifiedFullType, out nameSearched, out transformedType))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Empty names and names without a dot are rejected before parsing. Unlike GetFullName, the
        /// array-plus-type-argument case is passed on to the wrappers rather than rejected.
        /// </summary>
        internal bool IsFullTypeName(string name)
        {
            if (name.Length == 0)
                return false;
            if (name.IndexOf('.') == -1)
                return false;

            string qualifiedFullType, innerType;
            bool hasArrayAndOrTypeArgument, hasTypeArgument;
            Utility.SeparateTypeArgumentsFromType(ref name, out qualifiedFullType, out innerType, out hasTypeArgument, out hasArrayAndOrTypeArgument);
            if (!hasTypeArgument || qualifiedFullType.Length == 0)
                return false;

            string str = null;
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.IsFullTypeName(name, innerType, ref str, qualifiedFullType, hasArrayAndOrTypeArgument))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// The cache key is only the full name, so the lineNumber of the first call decides the
        /// stored answer. Later calls for the same name on other lines get that answer without
        /// asking any assembly.
        /// </summary>
        internal string GetAmbiguousType(string fullName, int lineNumber)
        {
            if (ambiguousTypeCache.ContainsKey(fullName))
                return ambiguousTypeCache[fullName];
            foreach (AssemblyWrapper assembly in assemblies)
            {
                string ambiguousType = assembly.GetAmbiguousType(fullName, lineNumber);
                if (ambiguousType.Length > 0)
                {
                    ambiguousTypeCache.Add(fullName, ambiguousType);
                    return ambiguousType;
                }
            }
            ambiguousTypeCache.Add(fullName, "");
            return "";
        }
        /// <summary>
        /// Owner-first like ContainsType. A mapped owner that returns false ends the search, and
        /// conversionTypes is set to null on every false result.
        /// </summary>
        internal bool GetConversionTypes(string fullName, int lineNumber, out List<ConversionType> conversionTypes)
        {
            AssemblyWrapper containingAssembly = GetNamespaceContainingType(fullName);
            if (containingAssembly != null)
            {
                if (containingAssembly.GetConversionTypes(fullName, lineNumber, out conversionTypes))
                    return true;
            }
            else
            {
                foreach (AssemblyWrapper assembly in assemblies)
                {
                    if (assembly.GetConversionTypes(fullName, lineNumber, out conversionTypes))
                    {
                        CacheNamespaceContainingType(fullName, assembly);
                        return true;
                    }
                }
            }
            conversionTypes = null;
            return false;
        }
        /// <summary>
        /// Builds a new list on each read by concatenating each wrapper's namespaces. Names present
        /// in two assemblies appear twice, and wrappers with a null namespace list are skipped.
        /// </summary>
        internal List<string> NameSpaces
        {
            get
            {
                List<string> returnList = new List<string>();
                foreach(AssemblyWrapper assembly in assemblies)
                {
                    if (assembly.NameSpaces != null)
                        returnList.AddRange(assembly.NameSpaces);
                }
                return returnList;
            }
        }

        /// <summary>
        /// Lines without '(' are skipped entirely. After that guard, the body is the same scan used
        /// by the other three Process* methods.
        /// </summary>
        internal void ProcessCommentsInAssemblies(ref string line, System.Text.StringBuilder stringBuilder, List<string> insertionIndexLines, ref int assemblyDeclarationsCodeInsertionIndex, bool _isAssemblyProcessingEnabled, string assemblyProcessingMode, Dictionary<string, int> usageCounts, string projectId)
        {
            if (isCoreAssembly && !Program.canProcessAssemblies)
                return;

            if (line.IndexOf('(') == -1)
                return;

            bool identifierCachingEnabled = line.Length > IDENTIFIER_CACHING_LIMIT;
            HashSet<string> possibleIdentifiers = identifierCachingEnabled ? new HashSet<string>() : null;

            int startIndex = -1;
            // Each dot starts a candidate identifier taken from the text after it. The line is
            // passed by reference, so a wrapper may rewrite it. The next IndexOf then searches the
            // rewritten line from the old position plus one.
            while ((startIndex = line.IndexOf('.', startIndex + 1)) > -1)
            {
                // A dot in the last position has no text after it, so the scan ends there.
                if (startIndex == line.Length - 1)
                    break;

                string identifier = _Regex.ExtractType(line.Substring(startIndex + 1));
                if (identifier.Length == 0)
                    continue;

                string possibleIdentifier = null;
                if (identifierCachingEnabled)
                {
                    // On long lines the key combines the text before the dot with the identifier.
                    // A candidate that failed earlier at the same kind of position is then not
                    // offered to the wrappers again.
                    string remainingLine = StringUtility.TextBefore(line, startIndex, ParseOptions.None);
                    possibleIdentifier = remainingLine + identifier;
                    if (possibleIdentifiers.Contains(possibleIdentifier))
                        continue;
                }

                bool isAssemblyType = false;
                foreach (AssemblyWrapper assembly in assemblies)
                {
                    // The first wrapper that handles the identifier ends the inner loop. Only
                    // identifiers that every wrapper declined are added to the skip set.
                    if (assembly.ProcessCommentsInAssemblies(ref line, stringBuilder, insertionIndexLines, ref assemblyDeclarationsCodeInsertionIndex, _isAssemblyProcessingEnabled, assemblyProcessingMode, usageCounts, projectId, identifier, startIndex + 1))
                    {
                        isAssemblyType = true;
                        break;
                    }
                }

                if (identifierCachingEnabled && !isAssemblyType)
                    possibleIdentifiers.Add(possibleIdentifier);
            }
        }
        /// <summary>
        /// Scans each dot position in the line and lets the first wrapper that recognises a static
        /// member reference rewrite the line. Long lines skip repeat failures the same way as in
        /// ProcessCommentsInAssemblies. Unlike that method, there is no '(' guard here.
        /// </summary>
        internal void ProcessStaticMembersInAssemblies(ref string line, bool _isAssemblyProcessingEnabled, string assemblyProcessingMode, System.Text.StringBuilder stringBuilder, List<string> insertionIndexLines, ref int assemblyDeclarationsCodeInsertionIndex)
        {
            if (isCoreAssembly && !Program.canProcessAssemblies)
                return;

            bool identifierCachingEnabled = line.Length > IDENTIFIER_CACHING_LIMIT;
            HashSet<string> possibleIdentifiers = identifierCachingEnabled ? new HashSet<string>() : null;

            int startIndex = -1;
            while ((startIndex = line.IndexOf('.', startIndex + 1)) > -1)
            {
                if (startIndex == line.Length - 1)
                    break;

                string identifier = _Regex.ExtractType(line.Substring(startIndex + 1));
                if (identifier.Length == 0)
                    continue;

                string possibleIdentifier = null;
                if (identifierCachingEnabled)
                {
                    string remainingLine = StringUtility.TextBefore(line, startIndex, ParseOptions.None);
                    possibleIdentifier = remainingLine + identifier;
                    if (possibleIdentifiers.Contains(possibleIdentifier))
                        continue;
                }

                bool isAssemblyType = false;
                foreach (AssemblyWrapper assembly in assemblies)
                {
                    if (assembly.ProcessStaticMembersInAssemblies(ref line, _isAssemblyProcessingEnabled, assemblyProcessingMode, stringBuilder, insertionIndexLines, ref assemblyDeclarationsCodeInsertionIndex, identifier, startIndex + 1))
                    {
                        isAssemblyType = true;
                        break;
                    }
                }

                if (identifierCachingEnabled && !isAssemblyType)
                    possibleIdentifiers.Add(possibleIdentifier);
            }
        }
        /// <summary>
        /// Scans like ProcessStaticMembersInAssemblies but asks the wrappers about instance members
        /// at each dot position.
        /// </summary>
        internal void ProcessInstanceMembersInAssemblies(ref string line, bool _isAssemblyProcessingEnabled, string assemblyProcessingMode, System.Text.StringBuilder stringBuilder, List<string> insertionIndexLines, ref int assemblyDeclarationsCodeInsertionIndex)
        {
            if (isCoreAssembly && !Program.canProcessAssemblies)
                return;

            bool identifierCachingEnabled = line.Length > IDENTIFIER_CACHING_LIMIT;
            HashSet<string> possibleIdentifiers = identifierCachingEnabled ? new HashSet<string>() : null;

            int startIndex = -1;
            while ((startIndex = line.IndexOf('.', startIndex + 1)) > -1)
            {
                if (startIndex == line.Length - 1)
                    break;

                string identifier = _Regex.ExtractType(line.Substring(startIndex + 1));
                if (identifier.Length == 0)
                    continue;

                string possibleIdentifier = null;
                if (identifierCachingEnabled)
                {
                    string remainingLine = StringUtility.TextBefore(line, startIndex, ParseOptions.None);
                    possibleIdentifier = remainingLine + identifier;
                    if (possibleIdentifiers.Contains(possibleIdentifier))
                        continue;
                }

                bool isAssemblyType = false;
                foreach (AssemblyWrapper assembly in assemblies)
                {
                    if (assembly.ProcessInstanceMembersInAssemblies(ref line, _isAssemblyProcessingEnabled, assemblyProcessingMode, stringBuilder, insertionIndexLines, ref assemblyDeclarationsCodeInsertionIndex, identifier, startIndex + 1))
                    {
                        isAssemblyType = true;
                        break;
                    }
                }
                if (identifierCachingEnabled && !isAssemblyType)
                    possibleIdentifiers.Add(possibleIdentifier);
            }
        }
        /// <summary>
        /// Scans like the other Process* methods but asks the wrappers about type references. The
        /// line may be rewritten in place by the wrapper that matches.
        /// </summary>
        internal void ProcessTypesInAssemblies(ref string line, bool _isAssemblyProcessingEnabled, string assemblyProcessingMode, System.Text.StringBuilder stringBuilder, List<string> insertionIndexLines, ref int assemblyDeclarationsCodeInsertionIndex)
        {
            if (isCoreAssembly && !Program.canProcessAssemblies)
                return;

            bool identifierCachingEnabled = line.Length > IDENTIFIER_CACHING_LIMIT;
            HashSet<string> possibleIdentifiers = identifierCachingEnabled ? new HashSet<string>() : null;

            int startIndex = -1;
            while ((startIndex = line.IndexOf('.', startIndex + 1)) > -1)
            {
                if (startIndex == line.Length - 1)
                    break;

                string identifier = _Regex.ExtractType(line.Substring(startIndex + 1));
                if (identifier.Length == 0)
                    continue;

                string possibleIdentifier = null;
                if (identifierCachingEnabled)
                {
                    string remainingLine = StringUtility.TextBefore(line, startIndex, ParseOptions.None);
                    possibleIdentifier = remainingLine + identifier;
                    if (possibleIdentifiers.Contains(possibleIdentifier))
                        continue;
                }

                bool isAssemblyType = false;
                foreach (AssemblyWrapper assembly in assemblies)
                {
                    if (assembly.ProcessTypesInAssemblies(ref line, _isAssemblyProcessingEnabled, assemblyProcessingMode, stringBuilder, insertionIndexLines, ref assemblyDeclarationsCodeInsertionIndex, identifier, startIndex + 1))
                    {
                        isAssemblyType = true;
                        break;
                    }
                }
                if (identifierCachingEnabled && !isAssemblyType)
                    possibleIdentifiers.Add(possibleIdentifier);
            }
        }
        /// <summary>
        /// Applies the same guards as IsFullTypeName, and passes the array-plus-type-argument flag
        /// through to the wrappers.
        /// </summary>
        internal bool IsStaticMemberReference(string name)
        {
            if (name.Length == 0)
                return false;
            if (name.IndexOf('.') == -1)
                return false;

            string qualifiedFullType, innerType;
            bool hasTypeArgument, hasArrayAndOrTypeArgument;
            Utility.SeparateTypeArgumentsFromType(ref name, out qualifiedFullType, out innerType, out hasTypeArgument, out hasArrayAndOrTypeArgument);
            if (!hasTypeArgument || qualifiedFullType.Length == 0)
                return false;

            string str = null;
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.IsStaticMemberReference(name, innerType, qualifiedFullType, ref str, hasArrayAndOrTypeArgument))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Stops after the first wrapper that reports it handled the request. Wrappers after it are
        /// not asked.
        /// </summary>
        internal void EliminateAssemblyFromResolutionSearch(string assemblyName, string typeName, string memberName)
        {
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.EliminateAssemblyFromResolutionSearch(assemblyName, typeName, memberName))
                    return;
            }
        }

        /// <summary>
        /// All three outputs start empty. Each wrapper call overwrites them, so after a false
        /// result with active assemblies present, they hold whatever the last wrapper wrote. A name
        /// without a dot is not rejected here.
        /// </summary>
        internal bool GetTypeNameInfo(string name, out string fullTypeName, out string transformedType, out string qualifiedName)
        {
            fullTypeName = "";
            transformedType = "";
            qualifiedName = "";

            string qualifiedFullType, innerType;
            bool hasTypeArgument, hasArrayAndOrTypeArgument;

            Utility.SeparateTypeArgumentsFromType(ref name, out qualifiedFullType, out innerType, out hasTypeArgument, out hasArrayAndOrTypeArgument);
            if (!hasTypeArgument || qualifiedFullType.Length == 0)
                return false;

            string str = null;
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.GetTypeNameInfo(name, innerType, ref str, qualifiedFullType, out fullTypeName, out transformedType, out qualifiedName, hasArrayAndOrTypeArgument))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// The raw name is checked in the cache first. Then any non-empty form with type arguments
        /// stripped is checked and used for the search. The answer is cached under the stripped
        /// form, so a later call with the same raw name strips it again before hitting the cache.
        /// </summary>
        internal bool IsKnownType(string name, int lineNumber)
        {
            if (knownTypeCache.ContainsKey(name))
                return knownTypeCache[name];
            string qualifiedName = TypeNameUtility.StripTypeArguments(name);
            if (qualifiedName.Length > 0)
            {
                if (knownTypeCache.ContainsKey(qualifiedName))
                    return knownTypeCache[qualifiedName];
                name = qualifiedName;
            }
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.IsKnownType(name, lineNumber))
                {
                    knownTypeCache.Add(name, true);
                    return true;
                }
            }
            knownTypeCache.Add(name, false);
            return false;
        }
        /// <summary>
        /// Behaves like the two-argument overload. matchedName is the cache key that hit, or the
        /// value the matching wrapper set, or empty when no wrapper knows the type.
        /// </summary>
        internal bool IsKnownType(string name, int lineNumber, out string matchedName)
        {
            if (knownTypeCache.ContainsKey(name))
            {
                matchedName = name;
                return knownTypeCache[name];
            }
            string qualifiedName = TypeNameUtility.StripTypeArguments(name);
            if (qualifiedName.Length > 0)
            {
                if (knownTypeCache.ContainsKey(qualifiedName))
                {
                    matchedName = qualifiedName;
                    return knownTypeCache[qualifiedName];
                }
                name = qualifiedName;
            }
            foreach (AssemblyWrapper assembly in assemblies)
            {
                if (assembly.IsKnownType(name, lineNumber, out matchedName))
                {
                    knownTypeCache.Add(name, true);
                    return true;
                }
            }
            knownTypeCache.Add(name, false);
            matchedName = "";
            return false;
        }

        /// <summary>
        /// Used when includeFrameworkAssemblies is set: any of these names, or System.Core, is
        /// selected whatever the code contains.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> frameworkDependencies = new System.Collections.Generic.HashSet<string>() { "System.Configuration", "System.Data", "System.Drawing", 
            "System.Web", "System.Xml"};
        /// <summary>
        /// Used only when includeFrameworkAssemblies is false and includeCoreDependencies is true.
        /// It adds EnterpriseServices and the Web mobile and services assemblies to the
        /// frameworkDependencies names.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> coreDependencies = new System.Collections.Generic.HashSet<string>() { "System.Configuration", "System.Data", "System.Drawing", 
            "System.EnterpriseServices", "System.Web", "System.Web.Mobile", "System.Web.Services", "System.Xml"};
        /// <summary>
        /// Maps an assembly name to namespaces whose appearance anywhere in the code selects that
        /// assembly. Several assemblies share a namespace, so one mention can select more than one
        /// of them. A "System.ServiceModel" mention, for instance, matches System.ServiceModel,
        /// System.ServiceModel.Activation, System.ServiceModel.Activities,
        /// System.ServiceModel.Channels, System.ServiceModel.Web and System.WorkflowServices.
        /// </summary>
        private static readonly Dictionary<string, string[]> frameworkAssemblyNamespaces = new Dictionary<string, string[]>()
        {
            { "PresentationCore", new string[] { "System.IO.Packaging" } },
            { "PresentationFramework", new string[] { "System.ComponentModel" } },
            { "System.AddIn", new string[] { "System.AddIn" } },
            { "System.Activities", new string[] { "System.Activities" } },
            { "System.Activities.Core.Presentation", new string[] { "System.Activities.Core.Presentation", "System.Activities.Presentation", "System.ServiceModel.Activities.Presentation" } },
            { "System.Activities.DurableInstancing", new string[] { "System.Activities.DurableInstancing" } },
            { "System.Activities.Presentation", new string[] { "System.Activities.Presentation" } },
            { "System.AddIn.Contract", new string[] { "System.AddIn.Contract", "System.AddIn.Pipeline" } },
            { "System.ComponentModel.Composition", new string[] { "System.ComponentModel.Composition" } },
            { "System.ComponentModel.DataAnnotations", new string[] { "System.ComponentModel.DataAnnotations" } },
            { "System.Configuration.Install", new string[] { "System.Configuration.Install", "System.Diagnostics" } },
            { "System.Data.DataSetExtensions", new string[] { "System.Data" } },
            { "System.Data.Entity", new string[] { "System.Data" } },
            { "System.Data.Entity.Design", new string[] { "System.Data.Entity.Design" } },
            { "System.Data.Linq", new string[] { "System.Data.Linq" } },
            { "System.Data.Services", new string[] { "System.Data.Services" } },
            { "System.Data.Services.Client", new string[] { "System.Data.Services.Client", "System.Data.Services.Common" } },
            { "System.Data.Services.Design", new string[] { "System.Data.Services.Design", "System.Data.Services.BuildProvider" } },
            { "System.Data.SqlXml", new string[] { "System.Xml.Xsl.Runtime" } },
            { "System.Deployment", new string[] { "System.Deployment.Application" } },
            { "System.Design", new string[] { "System.ComponentModel.Design", "System.Data.Design", "System.Diagnostics.Design", "System.Messaging.Design", "System.Resources.Tools", "System.ServiceProcess.Design", "System.Web.UI.Design", "System.Windows.Forms.Design" } },
            { "System.Device", new string[] { "System.Device.Location" } },
            { "System.DirectoryServices", new string[] { "System.DirectoryServices" } },
            { "System.DirectoryServices.Protocols", new string[] { "System.DirectoryServices.Protocols" } },
            { "System.DirectoryServices.AccountManagement", new string[] { "System.DirectoryServices.AccountManagement" } },
            { "System.Drawing.Design", new string[] { "System.Drawing.Design" } },
            { "System.EnterpriseServices", new string[] { "System.EnterpriseServices" } },
            { "System.IdentityModel", new string[] { "System.IdentityModel" } },
            { "System.IdentityModel.Selectors", new string[] { "System.IdentityModel" } },
            { "System.IO.Compression", new string[] { "System.IO.Compression" } },
            { "System.IO.Compression.FileSystem", new string[] { "System.IO.Compression" } },
            { "System.IO.Log", new string[] { "System.IO.Log" } },
            { "System.Management", new string[] { "System.Management" } },
            { "System.Management.Instrumentation", new string[] { "System.Management.Instrumentation" } },
            { "System.Messaging", new string[] { "System.Messaging" } },
            { "System.Net", new string[] { "System.Net" } },
            { "System.Net.Http", new string[] { "System.Net.Http" } },
            { "System.Net.Http.WebRequest", new string[] { "System.Net.Http" } },
            { "System.Numerics", new string[] { "System.Numerics" } },
            { "System.Printing", new string[] { "System.Printing", "System.Windows.Xps" } },
            { "System.Reflection.Context", new string[] { "System.Reflection.Contexts" } },
            { "System.Runtime.Caching", new string[] { "System.Runtime.Caching" } },
            { "System.Runtime.DurableInstancing", new string[] { "System.Runtime.DurableInstancing" } },
            { "System.Runtime.Remoting", new string[] { "System.Runtime.Remoting" } },
            { "System.Runtime.Serialization", new string[] { "System.Runtime.Serialization", "System.Xml" } },
            { "System.Runtime.Serialization.Formatters.Soap", new string[] { "System.Runtime.Serialization.Formatters.Soap" } },
            { "System.Security", new string[] { "System.Security.Cryptography", "System.Security.Permissions" } },
            { "System.ServiceModel", new string[] { "System.Collections.Generic", "System.IO", "System.ServiceModel" } },
            { "System.ServiceModel.Activation", new string[] { "System.ServiceModel" } },
            { "System.ServiceModel.Activities", new string[] { "System.ServiceModel" } },
            { "System.ServiceModel.Channels", new string[] { "System.ServiceModel" } },
            { "System.ServiceModel.Discovery", new string[] { "System.ServiceModel.Discovery" } },
            { "System.ServiceModel.Routing", new string[] { "System.ServiceModel.Routing", "System.ServiceModel.Dispatcher" } },
            { "System.ServiceModel.Web", new string[] { "System.Runtime.Serialization.Json", "System.ServiceModel" } },
            { "System.ServiceProcess", new string[] { "System.ServiceProcess" } },
            { "System.Speech", new string[] { "System.Speech" } },
            { "System.Transactions", new string[] { "System.Transactions" } },
            { "System.Web.Abstractions", new string[] { "System.Web" } },
            { "System.Web.ApplicationServices", new string[] { "System.Web.Configuration", "System.Web.Security" } },
            { "System.Web.DataVisualization", new string[] { "System.Web.UI.DataVisualization.Charting" } },
            { "System.Web.Entity", new string[] { "System.Web.UI.WebControls" } },
            { "System.Web.Entity.Design", new string[] { "System.Web.UI.Design.WebControls" } },
            { "System.Web.Extensions", new string[] { "System.Web.ApplicationServices", "System.Web.ClientServices", "System.Web.Compilation", "System.Web.Configuration", "System.Web.DynamicData", "System.Web.Handlers", "System.Web.Management", "System.Web.Query.Dynamic", "System.Web.Script", "System.Web.UI" } },
            { "System.Web.Extensions.Design", new string[] { "System.Web.UI.Design" } },
            { "System.Web.Mobile", new string[] { "System.Web.Mobile", "System.Web.UI.Design.MobileControls", "System.Web.UI.MobileControls" } },
            { "System.Web.RegularExpressions", new string[] { "System.Web.RegularExpressions" } },
            { "System.Web.Routing", new string[] { "System.Web.Routing" } },
            { "System.Web.Services", new string[] { "System.Web.Services" } },
            { "System.Windows.Forms", new string[] { "System.Windows.Forms", "System.Resources" } },
            { "System.Windows.Forms.DataVisualization", new string[] { "System.Windows.Forms.DataVisualization.Charting" } },
            { "System.Windows.Input.Manipulations", new string[] { "System.Windows.Input.Manipulations" } },
            { "System.Windows.Presentation", new string[] { "System.AddIn.Pipeline", "System.Windows.Threading" } },
            { "System.Workflow.Activities", new string[] { "System.Workflow.Activities" } },
            { "System.Workflow.ComponentModel", new string[] { "System.Workflow.ComponentModel" } },
            { "System.Workflow.Runtime", new string[] { "System.Activities", "System.Workflow.Runtime" } },
            { "System.WorkflowServices", new string[] { "System.ServiceModel", "System.Workflow.Activities", "System.Workflow.Runtime.Hosting" } },
            { "System.Xaml", new string[] { "System.Windows.Markup", "System.Xaml" } },
            { "System.Xml.Linq", new string[] { "System.Xml.Linq", "System.Xml.Schema", "System.Xml.XPath" } },
            { "WindowsBase", new string[] { "System.Collections.ObjectModel", "System.Collections.Specialized", "System.ComponentModel", "System.Diagnostics", "System.IO", "System.Security.Permissions", "System.Security.RightsManagement" } }
        };
    }
}
