/*
 * Keeps static tables of known namespaces and their classes, of classes registered without a
 * namespace, and of dotted nested-class paths, together with the full names used so far and the
 * partial-match replacement rules queued for them. AddKnownClass and AddNestedClass fill the
 * tables, and the IsKnown and Get methods query them. StoreKnownClassUse runs TrackKnownClassUse,
 * which may queue a CSharpToJavaReplacementsMap, and then records the name in fullNamesUsed.
 * SortFullNamesReplaceAndListThem expands line text with the queued rules, and
 * ReplaceFullNamesIfInStore collapses that expansion again. ClearImports resets only the per-use
 * state, while ClearData resets the class tables.
 */
using System;
using System.Collections.Generic;

internal static class ClassNamespaceAssemblyTracker
{
    /// <summary>
    /// Maps a namespace key to its NamespaceData. For a C++ target, AddKnownClass converts "::" to
    /// "." first, so keys are always stored dot-separated.
    /// </summary>
    private static Dictionary<string, NamespaceData> namespacesAndClassesFromAssemblies = new Dictionary<string, NamespaceData>();

    /// <summary>
    /// Maps every dotted prefix of a nested-class path to the rest of that path after the prefix,
    /// not only to the next segment.
    /// </summary>
    private static Dictionary<string, List<string>> nestedClasses = new Dictionary<string, List<string>>();

    /// <summary>
    /// Holds classes that AddKnownClass received with a null or empty key.
    /// </summary>
    private static NamespaceData assemblyClasses = new NamespaceData();

    /// <summary>
    /// Stores names in the order StoreKnownClassUse adds them. The Contains checks there keep a
    /// name from being added twice.
    /// </summary>
    private static List<string> fullNamesUsed = new List<string>();

    /// <summary>
    /// Holds the rules queued by TrackKnownClassUse. Both line-rewriting methods read this list,
    /// and ClearImports empties it.
    /// </summary>
    private static List<CSharpToJavaReplacementsMap> partialMatchReplacements = new List<CSharpToJavaReplacementsMap>();

    /// <summary>
    /// Resets only the per-use state. The namespace, assembly and nested-class tables stay filled.
    /// </summary>
    internal static void ClearImports()
    {
        fullNamesUsed.Clear();
        partialMatchReplacements.Clear();
    }

    internal static void ClearData()
    {
        assemblyClasses = new NamespaceData();
        nestedClasses.Clear();
        // For Java or C++ targets every namespace is dropped. For other targets, namespaces
        // starting with System or the listed Microsoft prefixes are kept, so they survive repeated
        // ClearData calls.
        if (LanguageSettings.TargetLanguage == CodeLanguage.JavaCode || LanguageSettings.TargetLanguage == CodeLanguage.CPlusCode)
        {
            namespacesAndClassesFromAssemblies.Clear();
            return;
        }
        // Keys are collected first because removing entries while enumerating Keys would throw
        // InvalidOperationException.
        System.Collections.Generic.HashSet<string> namespacesToRemove = new System.Collections.Generic.HashSet<string>();
        foreach (string namespaceKey in namespacesAndClassesFromAssemblies.Keys)
            if (!StringHelper.StartsWith(namespaceKey, "System") && !StringHelper.StartsWith(namespaceKey, "Microsoft.Win32") && !StringHelper.StartsWith(namespaceKey, "Microsoft.VisualBasic") && !StringHelper.StartsWith(namespaceKey, "Microsoft.SqlServer"))
                namespacesToRemove.Add(namespaceKey);
        foreach (string namespaceKey in namespacesToRemove)
            namespacesAndClassesFromAssemblies.Remove(namespaceKey);
    }

    internal static bool IsKnownNamespace(string key)
    {
        // Keys are stored with dots for a C++ target, so a "::" path such as "A::B" is looked up
        // as "A.B".
        if (LanguageSettings.TargetLanguage == CodeLanguage.CPlusCode)
            return namespacesAndClassesFromAssemblies.ContainsKey(key.Replace("::", "."));
        // With C++ source and a target other than Java, the key also matches with "System." put in
        // front, so "Collections::Generic" is found under "System.Collections.Generic".
        if (LanguageSettings.SourceLanguage == CodeLanguage.CPlusCode)
            return namespacesAndClassesFromAssemblies.ContainsKey(key.Replace("::", ".")) || (LanguageSettings.TargetLanguage != CodeLanguage.JavaCode && namespacesAndClassesFromAssemblies.ContainsKey("System." + key.Replace("::", ".")));
        return namespacesAndClassesFromAssemblies.ContainsKey(key);
    }

    internal static void AddNestedClass(string nestedClass)
    {
        if (nestedClass.Length > 0)
        {
            // Walks each dot in turn. For "A.B.C" it records "B.C" under "A" and "C" under "A.B",
            // with no duplicate children. A name without dots records nothing.
            int lastDot = -1;
            while ((lastDot = StringHelper.IndexOf(nestedClass, '.', lastDot + 1)) > -1)
            {
                string parent = nestedClass.Substring(0, lastDot);
                if (!nestedClasses.ContainsKey(parent))
                    nestedClasses.Add(parent, new System.Collections.Generic.List<string>());
                string child = nestedClass.Substring(lastDot + 1);
                if (!nestedClasses[parent].Contains(child))
                    nestedClasses[parent].Add(child);
            }
        }
    }

    /// <summary>
    /// Returns the stored list itself, so any change a caller makes alters the table. Returns null
    /// for an unknown parent.
    /// </summary>
    internal static System.Collections.Generic.List<string> GetNestedClasses(string parent)
    {
        if (nestedClasses.ContainsKey(parent))
            return nestedClasses[parent];
        return null;
    }

    internal static void AddKnownClass(string key, string className, string superClass, bool doNotResidesInNamespace)
    {
        // An empty or null key puts the class only in assemblyClasses. superClass and
        // doNotResidesInNamespace are then ignored.
        if (key == null || key.Length == 0)
        {
            assemblyClasses.AddClass(className);
            return;
        }
        if (LanguageSettings.TargetLanguage == CodeLanguage.CPlusCode)
        {
            key = key.Replace("::", ".");
            className = className.Replace("::", ".");
        }
        if (!namespacesAndClassesFromAssemblies.ContainsKey(key))
            namespacesAndClassesFromAssemblies.Add(key, new NamespaceData());
        namespacesAndClassesFromAssemblies[key].AddClass(className);
        namespacesAndClassesFromAssemblies[key].SetSuperClass(superClass);
        // When packages are in use, the namespace is registered with the files map only for
        // classes with an empty superClass, unless PackagesForAllTypes is set.
        if (!doNotResidesInNamespace)
        {
            if (JavaTargetCommonOptions.UsePackages || JavaTargetCommonOptions.PackagesPrefix.Length > 0)
            {
                if (superClass.Length == 0 || JavaTargetCommonOptions.PackagesForAllTypes)
                    CSharpToJavaFilesMap.AddByNamespace(key);
            }
        }
    }

    internal static bool IsKnownClass(string className, string key, out string knownName)
    {
        // key must not be null, because Dictionary.ContainsKey throws ArgumentNullException on
        // null.
        if (namespacesAndClassesFromAssemblies.ContainsKey(key) && namespacesAndClassesFromAssemblies[key].contains(className))
        {
            knownName = namespacesAndClassesFromAssemblies[key].GetClass(className);
            return true;
        }
        knownName = "";
        return false;
    }

    internal static bool IsKnownAssemblyClass(string className, out string knownName)
    {
        if (assemblyClasses.contains(className))
        {
            knownName = assemblyClasses.GetClass(className);
            return true;
        }
        knownName = "";
        return false;
    }

    /// <summary>
    /// Scans every namespace, so the cost grows with the table. The result is in dictionary
    /// enumeration order and is empty when nothing matches.
    /// </summary>
    internal static List<string> GetNamespacesOfClass(string className)
    {
        List<string> namespaces = new List<string>();
        foreach (string key in namespacesAndClassesFromAssemblies.Keys)
            if (namespacesAndClassesFromAssemblies[key].contains(className))
                namespaces.Add(key);
        return namespaces;
    }

    internal static List<string> GetClassList(string key)
    {
        if (namespacesAndClassesFromAssemblies.ContainsKey(key))
            return namespacesAndClassesFromAssemblies[key].classes;
        return new System.Collections.Generic.List<string>();
    }

    /// <summary>
    /// Returns true only when the namespace part is not itself a known key. That happens in two
    /// cases: its parent is known and holds the last segment as a class, or a namespace not
    /// starting with System passes CheckSystemLibPath. A namespace key that is known directly
    /// returns false with matchKey empty.
    /// </summary>
    internal static bool TrackKnownClassUse(string fullName, out string matchKey)
    {
        matchKey = "";
        string namespaceKey, className;
        FileTypeAndCodeNavigation.GetNamespaceAndClassNames(fullName, out namespaceKey, out className);
        bool adjustedNamespace = false;
        if (!namespacesAndClassesFromAssemblies.ContainsKey(namespaceKey))
        {
            int lastDot = StringHelper.LastIndexOf(namespaceKey, '.');
            if (lastDot > -1)
            {
                string namespacePortion = namespaceKey.Substring(0, lastDot);
                if (namespacesAndClassesFromAssemblies.ContainsKey(namespacePortion))
                {
                    // matchKey is set here even if the class check below fails. In that case the
                    // method still returns false but leaves matchKey holding the parent namespace.
                    adjustedNamespace = true;
                    matchKey = namespacePortion;
                    // For a namespace part "Lib.Outer" with "Lib" known and holding "Outer",
                    // matchKey becomes "Lib" and a rule keyed on "Outer" is queued.
                    string classPortion = namespaceKey.Substring(lastDot + 1);
                    if (namespacesAndClassesFromAssemblies[namespacePortion].contains(classPortion))
                    {
                        CSharpToJavaReplacementsMap stringReplacement = new CSharpToJavaReplacementsMap(classPortion, className, JavaSyntaxUtil.AdjustNamespaceForLibraries(namespacePortion, FileTypeAndCodeNavigation.CountDots(className), classPortion));
                        // A rule whose replacements list is null is not queued, yet the match
                        // still returns true.
                        if (stringReplacement.replacements != null)
                            partialMatchReplacements.Add(stringReplacement);
                        return true;
                    }
                }
            }
            if (!adjustedNamespace)
            {
                int dotCount = FileTypeAndCodeNavigation.CountDots(className);
                if (!StringHelper.StartsWith(namespaceKey, "System") && SystemLibraryUtil.CheckSystemLibPath(namespaceKey, dotCount))
                {
                    // On this path matchKey stays empty. StoreKnownClassUse then skips storing it
                    // and stores only the full name.
                    CSharpToJavaReplacementsMap stringReplacement = new CSharpToJavaReplacementsMap(namespaceKey, className, JavaSyntaxUtil.AdjustNamespaceForLibraries("", dotCount, namespaceKey));
                    if (stringReplacement.replacements != null)
                        partialMatchReplacements.Add(stringReplacement);
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// returningOnKnownKey is set when the name was already stored: matchKeyOut for a partial
    /// match, otherwise matchKey. With ignoreClassStore set, only the tracking and rule queuing
    /// happen.
    /// </summary>
    internal static void StoreKnownClassUse(string matchKey, bool ignoreClassStore, out bool returningOnKnownKey, out bool returningWithPartialMatchReplacements, out string matchKeyOut)
    {
        returningOnKnownKey = false;
        returningWithPartialMatchReplacements = TrackKnownClassUse(matchKey, out matchKeyOut);
        if (!ignoreClassStore)
            if (returningWithPartialMatchReplacements)
            {
                if (fullNamesUsed.Contains(matchKeyOut)) 
                { 
                    returningOnKnownKey = true;  
                    return;
                }
                else 
                { 
                    // For a partial match, the parent namespace is stored before the full name.
                    if (matchKeyOut.Length > 0)  
                        fullNamesUsed.Add(matchKeyOut);
                    if (!fullNamesUsed.Contains(matchKey))
                        fullNamesUsed.Add(matchKey);
                }
            }
            else
            { 
                if (fullNamesUsed.Contains(matchKey))
                { 
                    returningOnKnownKey = true;   
                    return; 
                } 
                fullNamesUsed.Add(matchKey); 
            }
    }

    internal static void StoreKnownClassUse(string matchKey)
    {
        bool returningOnKnownKey;
        bool returningWithPartialMatchReplacements;
        string matchKeyOut;
        StoreKnownClassUse(matchKey, false, out returningOnKnownKey, out returningWithPartialMatchReplacements, out matchKeyOut);
    }

    internal static void StoreKnownClassUse(string matchKey, out bool returningWithPartialMatchReplacements)
    {
        bool returningOnKnownKey;
        string matchKeyOut;
        StoreKnownClassUse(matchKey, false, out returningOnKnownKey, out returningWithPartialMatchReplacements, out matchKeyOut);
    }

    /// <summary>
    /// Scans from the end, so only the most recently added occurrence is removed.
    /// </summary>
    internal static void RemoveStoredClassUse(string matchKey)
    {
        for (int i = fullNamesUsed.Count - 1; i >= 0; i--)
        {
            if (fullNamesUsed[i] == matchKey)
            {
                fullNamesUsed.RemoveAt(i);
                return;
            }
        }
    }

    internal static bool IsClassUseStored(string matchKey)
    {
        return fullNamesUsed.Contains(matchKey);
    }

    internal static bool HaveClassUsesStored
    {
        get
        {
            return fullNamesUsed.Count > 0;
        }
    }

    /// <summary>
    /// Gives out the live list, so changes a caller makes alter the stored uses.
    /// </summary>
    internal static List<string> GetStoredClassUses
    {
        get
        {
            return fullNamesUsed;
        }
    }

    /// <summary>
    /// Returns a separate list, so the caller can change the stored uses while iterating the
    /// snapshot.
    /// </summary>
    internal static List<string> GetStoredClassUsesCopy
    {
        get
        {
            if (fullNamesUsed == null)
                return null;
            else
                return new System.Collections.Generic.List<string>(fullNamesUsed);
        }
    }

    /// <summary>
    /// For each queued rule, every occurrence of rep.find that CheckForFullyQualifiedKnownClass
    /// does not accept is prefixed with namespaceKey, the alteration and a dot. If rep.find is a
    /// system or PdfSharp keyword, the search for that find stops.
    /// </summary>
    internal static void SortFullNamesReplaceAndListThem(ref string lineContent, bool forceImport)
    {
        for (int i = 0; i < partialMatchReplacements.Count; i++)
        {
            System.Collections.Generic.List<ReplacementPath> replacements = partialMatchReplacements[i].replacements;
            if (replacements != null)
            {
                string namespaceKey = partialMatchReplacements[i].namespaceKey;
                string namespaceReplacement = partialMatchReplacements[i].namespaceAlteration;
                for (int j = 0; j < replacements.Count; j++)
                {
                    ReplacementPath rep = replacements[j];
                    int locationFound = -1;
                    while ((locationFound = LineStringHelper.IndexOfAny(lineContent, rep.find, locationFound + 1, false, true)) > -1)
                    {
                        PriorTypeCoordinates useCoordinates;
                        // When ifSuffixStartsWith is set, no prior-type coordinates are passed to
                        // the check.
                        if (rep.ifSuffixStartsWith)
                            useCoordinates = null;
                        else
                            useCoordinates = new PriorTypeCoordinates(rep.priorTypeLocationFindFirst, false, rep.priorTypeOffset, rep.ifPreceededByContent, rep.precedingOffset, rep.maybeForwardCoordinates, false);
                        if (!LibFunctionsUtil.CheckForFullyQualifiedKnownClass(lineContent, locationFound, rep.find, "", rep.ifSuffixStartsWith, forceImport, SearchArea.SystemAssemblyCode, CommentOrallQuoteCheckContainer.Global, useCoordinates, true))
                        {
                            if (!ClassTransformer.SortBySystemKeyWords(rep.find) && !ClassTransformer.SortByPdfSharpKeyWords(rep.find))
                            {
                                LineStringHelper.ReplaceSingleByLength(ref lineContent, locationFound, rep.find.Length, namespaceKey + namespaceReplacement + "." + rep.find);
                                // Moves past the inserted prefix so the next search starts inside
                                // the replaced name and does not match it again. With key "Lib",
                                // an empty alteration and find "Outer", "Outer x" becomes
                                // "Lib.Outer x", locationFound goes from 0 to 4, and the next
                                // search begins at 5.
                                locationFound += namespaceKey.Length + namespaceReplacement.Length + 1;
                            }
                            else
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reverses SortFullNamesReplaceAndListThem. Each expanded "namespaceKey + alteration + . +
    /// find" is collapsed back to find, whether or not this method expanded it.
    /// </summary>
    internal static void ReplaceFullNamesIfInStore(ref string lineContent)
    {
        for (int i = 0; i < partialMatchReplacements.Count; i++)
        {
            System.Collections.Generic.List<ReplacementPath> replacements = partialMatchReplacements[i].replacements;
            if (replacements != null)
            {
                string namespaceKey = partialMatchReplacements[i].namespaceKey;
                string namespaceReplacement = partialMatchReplacements[i].namespaceAlteration;
                for (int j = 0; j < replacements.Count; j++)
                {
                    ReplacementPath rep = replacements[j];
                    int locationFound = -1;
                    while ((locationFound = LineStringHelper.IndexOfAny(lineContent, namespaceKey + namespaceReplacement + "." + rep.find, locationFound + 1, false, true)) > -1)
                        LineStringHelper.ReplaceSingleByLength(ref lineContent, locationFound, namespaceKey.Length + namespaceReplacement.Length + 1 + rep.find.Length, rep.find);
                }
            }
        }
    }
}
