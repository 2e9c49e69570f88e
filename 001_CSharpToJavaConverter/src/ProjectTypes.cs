/// <summary>
/// Keeps a static registry of type names grouped by dotted namespace, plus types with no namespace
/// and a map from each namespace prefix to the remainders that follow it. During a conversion,
/// StoreTypeName records names found in the code. Its lookup,
/// IsProjectTypeGivenNamespacePartsWithUsing, also queues names written with a partial namespace.
/// ConvertTypesFromMissingNamespace later uses that queue to qualify the matching words in the
/// code, and RemoveQualificationFromTypesFromMissingNamespace strips the same qualifiers again.
/// AddUsingForTypesToReplace rewrites registered namespace words for a Java package prefix and
/// lowercase package names. All state is shared and static: ResetState clears only the
/// per-conversion lists, and ResetTypesInProject clears the registry.
/// </summary>
internal static class ProjectTypes
{

    /// <summary>
    /// Keys are namespaces joined with dots. When the target is C++, AddTypeToProject turns "::"
    /// into "." before storing, so every lookup has to use the dotted form.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, TypeCollection> projectTypesByNamespace = new System.Collections.Generic.Dictionary<string, TypeCollection>();

    /// <summary>
    /// Each prefix maps to the distinct remainders after it. For example, "A.B.C" adds "A" →
    /// ["B.C"] and "A.B" → ["C"].
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> projectNamespaceParts = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
    /// <summary>
    /// Holds types added with a null or empty namespace. ResetTypesInProject replaces it with a new
    /// instance instead of clearing it.
    /// </summary>
    private static TypeCollection typesWithoutNamespace = new TypeCollection();
    /// <summary>
    /// Names recorded by StoreTypeName, which checks Contains before each add so duplicates are
    /// avoided. The LibraryTypeNames and ProjectTypeNames getters hand out this same list instance.
    /// </summary>
    private static System.Collections.Generic.List<string> identifiedTypeNames = new System.Collections.Generic.List<string>();
    /// <summary>
    /// Filled by IsProjectTypeGivenNamespacePartsWithUsing only with entries whose TypesToConvert
    /// is non-null. It is read by the two rewrite methods at the end of the class.
    /// </summary>
    private static System.Collections.Generic.List<TypeMissingNamespace> typesMissingNamespace = new System.Collections.Generic.List<TypeMissingNamespace>();

    /// <summary>
    /// Clears only the per-conversion lists and leaves the namespace registry and the namespace
    /// parts untouched.
    /// </summary>
    internal static void ResetState()
    {//Reset_State
        identifiedTypeNames.Clear();
        typesMissingNamespace.Clear();
    }

    /// <summary>
    /// For Java and C++ targets the whole registry is emptied. For other targets, keys that begin
    /// with "System", "Microsoft.Win32", "Microsoft.VisualBasic" or "Microsoft.SqlServer" survive,
    /// so those registered types carry over to the next project.
    /// </summary>
    internal static void ResetTypesInProject()
    {//ResetTypesInProject
        typesWithoutNamespace = new TypeCollection();
        projectNamespaceParts.Clear();

        if (ConversionSettings.TargetLanguage == CodeLanguage.JavaCode || ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
        {
            projectTypesByNamespace.Clear();
        }
        else
        {
            // Keys are collected first because removing from a Dictionary while enumerating its
            // Keys throws InvalidOperationException.
            System.Collections.Generic.HashSet<string> keysToRemove = new System.Collections.Generic.HashSet<string>();
            foreach (string key in projectTypesByNamespace.Keys)
            {
                if (!StringHelper.StartsWith(key, "System") && !StringHelper.StartsWith(key, "Microsoft.Win32") && !StringHelper.StartsWith(key, "Microsoft.VisualBasic") && !StringHelper.StartsWith(key, "Microsoft.SqlServer"))
                {
                    keysToRemove.Add(key);
                }
            }
            foreach (string keyToRemove in keysToRemove)
            {
                projectTypesByNamespace.Remove(keyToRemove);
            }
        }
    }

    /// <summary>
    /// Tests whether a namespace key is registered. For a C++ source, it also tries the name with
    /// "System." in front unless the target is Java. For example, "Collections::Generic" is tried
    /// as "Collections.Generic" and then as "System.Collections.Generic".
    /// </summary>
    internal static bool TypeIsInProject(string namespaceName)
    {//TypeIsInProject
        if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
        {
            return projectTypesByNamespace.ContainsKey(namespaceName.Replace("::", "."));
        }
        else if (ConversionSettings.SourceLanguage == CodeLanguage.CPlusCode)
        {
            return projectTypesByNamespace.ContainsKey(namespaceName.Replace("::", ".")) || (ConversionSettings.TargetLanguage != CodeLanguage.JavaCode && projectTypesByNamespace.ContainsKey("System." + namespaceName.Replace("::", ".")));
        }

        return projectTypesByNamespace.ContainsKey(namespaceName);
    }

    /// <summary>
    /// An empty name adds nothing, and so does a name without a dot.
    /// </summary>
    internal static void AddProjectNamespaceParts(string namespaceName)
    {//AddProjectNamespaceParts
        if (namespaceName.Length > 0)
        {
            int dotAt = -1;
            // The search starts at dotAt + 1, beginning at 0, so each dot is visited once from
            // left to right.
            while ((dotAt = StringHelper.IndexOf(namespaceName, '.', dotAt + 1)) > -1)
            {
                string key = namespaceName.Substring(0, dotAt);
                if (!projectNamespaceParts.ContainsKey(key))
                {
                    projectNamespaceParts.Add(key, new System.Collections.Generic.List<string>());
                }
                string value = namespaceName.Substring(dotAt + 1);
                if (!projectNamespaceParts[key].Contains(value))
                {
                    projectNamespaceParts[key].Add(value);
                }
            }
        }
    }

    /// <summary>
    /// Returns the stored list itself, so a caller's changes alter the map. Returns null for an
    /// unknown prefix, so callers must check for null.
    /// </summary>
    internal static System.Collections.Generic.List<string> GetProjectNamespaceParts(string namespaceStart)
    {//GetProjectNamespaceParts
        if (projectNamespaceParts.ContainsKey(namespaceStart))
        {
            return projectNamespaceParts[namespaceStart];
        }
        return null;
    }

    /// <summary>
    /// Records the detail right after the name in the same collection. A null or empty namespace
    /// sends both to typesWithoutNamespace and skips the "::" normalization.
    /// </summary>
    internal static void AddTypeToProject(string namespaceName, string typeName, string typeDetail)
    {//AddTypeToProject
        if (namespaceName == null || namespaceName.Length == 0)
        {
            typesWithoutNamespace.AddType(typeName);
            typesWithoutNamespace.AddTypeDetail(typeDetail);
            return;
        }

        // Normalizing here keeps the keys consistent with the dotted lookups in TypeIsInProject.
        if (ConversionSettings.TargetLanguage == CodeLanguage.CPlusCode)
        {
            namespaceName = namespaceName.Replace("::", ".");
            typeName = typeName.Replace("::", ".");
        }

        if (!projectTypesByNamespace.ContainsKey(namespaceName))
        {
            projectTypesByNamespace.Add(namespaceName, new TypeCollection());
        }

        projectTypesByNamespace[namespaceName].AddType(typeName);
        projectTypesByNamespace[namespaceName].AddTypeDetail(typeDetail);
    }

    /// <summary>
    /// Requires an exact key match with no "::" handling. On a miss, typeDetail is set to an empty
    /// string.
    /// </summary>
    internal static bool IsProjectType(string typeName, string namespaceName, out string typeDetail)
    {//IsProjectType
        if (projectTypesByNamespace.ContainsKey(namespaceName) && projectTypesByNamespace[namespaceName].ContainsType(typeName))
        {
            typeDetail = projectTypesByNamespace[namespaceName].GetTypeDetail(typeName);
            return true;
        }
        typeDetail = "";
        return false;
    }

    /// <summary>
    /// Looks only among types registered without a namespace.
    /// </summary>
    internal static bool IsProjectType(string typeName, out string typeDetail)
    {//IsProjectType
        if (typesWithoutNamespace.ContainsType(typeName))
        {
            typeDetail = typesWithoutNamespace.GetTypeDetail(typeName);
            return true;
        }
        typeDetail = "";
        return false;
    }

    /// <summary>
    /// Scans every namespace. A name registered in several namespaces returns several keys, and an
    /// unknown name returns an empty list.
    /// </summary>
    internal static System.Collections.Generic.List<string> GetProjectTypeKeysForType(string typeName)
    {//GetProjectTypeKeysForType
        System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
        foreach (string key in projectTypesByNamespace.Keys)
        {
            if (projectTypesByNamespace[key].ContainsType(typeName))
            {
                keys.Add(key);
            }
        }
        return keys;
    }

    /// <summary>
    /// The details recorded with the types of the namespace, each once; for the framework types
    /// AssemblyInventory records, the file names of the assemblies that hold the namespace.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<string> GetAssembliesForNamespace(string namespaceName)
    {//GetAssembliesForNamespace
        // The HashSet keeps each detail once even when many types share it. An unknown namespace
        // yields an empty set.
        System.Collections.Generic.HashSet<string> typeDetails = new System.Collections.Generic.HashSet<string>();
        if (projectTypesByNamespace.ContainsKey(namespaceName))
        {
            foreach (string typeName in projectTypesByNamespace[namespaceName].TypeNames)
            {
                typeDetails.Add(projectTypesByNamespace[namespaceName].GetTypeDetail(typeName));
            }
        }
        return typeDetails;
    }

    /// <summary>
    /// Returns the collection's own TypeNames list, or a fresh empty list when the namespace is
    /// unknown.
    /// </summary>
    internal static System.Collections.Generic.List<string> ProjectTypesForNamespace(string namespaceName)
    {//ProjectTypesForNamespace
        if (projectTypesByNamespace.ContainsKey(namespaceName))
        {
            return projectTypesByNamespace[namespaceName].TypeNames;
        }
        return new System.Collections.Generic.List<string>();
    }

    /// <summary>
    /// Returns true when the name resolves through a partial or known namespace rather than a full
    /// registered one. For example, with "Alpha.Util" registered and holding "Helper", the name
    /// "Alpha.Util.Helper" sets matchedNamespace to "Alpha.Util", queues "Helper" and returns true.
    /// A name whose namespace part is itself a registered key returns false.
    /// </summary>
    internal static bool IsProjectTypeGivenNamespacePartsWithUsing(string typeName, out string matchedNamespace)
    {//IsProjectTypeGivenNamespacePartsWithUsing
        matchedNamespace = "";
        string namespacePart = "";
        string usingPart = "";
        JavaConverter.GenericTypeIndexing.SplitTypeName(typeName, out namespacePart, out usingPart);

        bool namespAMatched = false;
        if (!projectTypesByNamespace.ContainsKey(namespacePart))
        {
            int dotAt = StringHelper.LastIndexOf(namespacePart, '.');
            if (dotAt > -1)
            {
                string namespaceStart = namespacePart.Substring(0, dotAt);
                if (projectTypesByNamespace.ContainsKey(namespaceStart))
                {
                    // Once the prefix is a registered namespace, the known-namespace fallback
                    // below is skipped. So a short name absent from that namespace gives false
                    // while matchedNamespace still holds the prefix.
                    namespAMatched = true;

                    matchedNamespace = namespaceStart;
                    string shortTypeName = namespacePart.Substring(dotAt + 1);
                    if (projectTypesByNamespace[namespaceStart].ContainsType(shortTypeName))
                    {
                        TypeMissingNamespace typeMissingNamespaceWithUsing = new TypeMissingNamespace(shortTypeName, usingPart, MemberMappingsMap.GetMemberMappings(namespaceStart, JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(usingPart), shortTypeName));
                        // An entry with no mappings is dropped, but the method still reports a
                        // match.
                        if (typeMissingNamespaceWithUsing.TypesToConvert != null)
                        {
                            typesMissingNamespace.Add(typeMissingNamespaceWithUsing);
                        }
                        return true;
                    }
                }
            }

            if (!namespAMatched)
            {
                // The type-argument count read from usingPart is passed both to the
                // known-namespace test and to the mapping lookup.
                int sysOffset = JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(usingPart);
                // Names beginning with "System" never take this fallback.
                if (!StringHelper.StartsWith(namespacePart, "System"))
                {
                    if (KnownTypes.IsKnownNamespace(namespacePart, sysOffset))
                    {
                        // The whole namespacePart becomes the parent, the namespace argument is
                        // empty, and matchedNamespace stays "".
                        TypeMissingNamespace typeMissingNamespaceWithUsing2 = new TypeMissingNamespace(namespacePart, usingPart, MemberMappingsMap.GetMemberMappings("", sysOffset, namespacePart));
                        if (typeMissingNamespaceWithUsing2.TypesToConvert != null)
                        {
                            typesMissingNamespace.Add(typeMissingNamespaceWithUsing2);
                        }
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// With skipStore the lookup still runs and may queue a missing-namespace entry, but nothing is
    /// added to identifiedTypeNames and alreadyStored stays false. On a match, alreadyStored is
    /// keyed on matchedNamespace rather than on the type name. An empty matchedNamespace, from the
    /// known-namespace path, is never added.
    /// </summary>
    internal static void StoreTypeName(string typeName, bool skipStore, out bool alreadyStored, out bool missingNamespace, out string matchedNamespace)
    {//StoreTypeName
        alreadyStored = false;

        missingNamespace = IsProjectTypeGivenNamespacePartsWithUsing(typeName, out matchedNamespace);
        if (!skipStore)
        {
            if (missingNamespace)
            {
                if (identifiedTypeNames.Contains(matchedNamespace))
                {
                    alreadyStored = true;
                }
                else
                {
                    if (matchedNamespace.Length > 0)
                    {
                        identifiedTypeNames.Add(matchedNamespace);
                    }
                    if (!identifiedTypeNames.Contains(typeName))
                    {
                        identifiedTypeNames.Add(typeName);
                    }
                }
            }
            else if (identifiedTypeNames.Contains(typeName))
            {
                alreadyStored = true;
            }
            else
            {
                identifiedTypeNames.Add(typeName);
            }
        }
    }

    /// <summary>
    /// Stores the name and discards every result.
    /// </summary>
    internal static void StoreTypeName(string typeName)
    {//StoreTypeName
        bool storeMatch, missing;
        string namespacePart;
        StoreTypeName(typeName, false, out storeMatch, out missing, out namespacePart);
    }

    /// <summary>
    /// Stores the name and reports only whether it resolved through a partial namespace.
    /// </summary>
    internal static void StoreTypeName(string typeName, out bool missingNamespace)
    {//StoreTypeName
        bool storeMatch;
        string namespacePart;
        StoreTypeName(typeName, false, out storeMatch, out missingNamespace, out namespacePart);
    }

    /// <summary>
    /// Scans from the end, so only the last occurrence is removed. An absent name changes nothing.
    /// </summary>
    internal static void RemoveTypeName(string typeName)
    {//RemoveTypeName
        for (int i = identifiedTypeNames.Count - 1; i >= 0; i--)
        {
            if (identifiedTypeNames[i] == typeName)
            {
                identifiedTypeNames.RemoveAt(i);
                return;
            }
        }
    }

    internal static bool KnownTypeWasIdentified(string typeName)
    {//KnownTypeWasIdentified
        return identifiedTypeNames.Contains(typeName);
    }

    /// <summary>
    /// True as soon as any name has been stored, until ResetState.
    /// </summary>
    internal static bool HaveProjectType
    {//HaveProjectType
        get
        {
            return identifiedTypeNames.Count > 0;
        }
    }

    /// <summary>
    /// Returns the live lists, not copies: element 0 is identifiedTypeNames and element 1 is
    /// LibraryTypes.TypeNames.
    /// </summary>
    internal static System.Collections.Generic.List<System.Collections.Generic.List<string>> LibraryTypeNames
    {//LibraryTypeNames
        get
        {
            System.Collections.Generic.List<System.Collections.Generic.List<string>> allStrings = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
            allStrings.Add(identifiedTypeNames);
            allStrings.Add(LibraryTypes.TypeNames);
            return allStrings;
        }
    }

    /// <summary>
    /// A one-element wrapper around the live identifiedTypeNames list.
    /// </summary>
    internal static System.Collections.Generic.List<System.Collections.Generic.List<string>> ProjectTypeNames
    {//ProjectTypeNames
        get
        {
            System.Collections.Generic.List<System.Collections.Generic.List<string>> allStrings = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
            allStrings.Add(identifiedTypeNames);
            return allStrings;
        }
    }

    /// <summary>
    /// Unlike the two getters above, returns copies, so a caller's edits do not reach the stored
    /// lists. A null source list gives a null element in its position.
    /// </summary>
    internal static System.Collections.Generic.List<System.Collections.Generic.List<string>> AllTypeNames
    {//AllTypeNames
        get
        {
            System.Collections.Generic.List<string> tList;
            if (identifiedTypeNames == null)
            {
                tList = null;
            }
            else
            {
                tList = new System.Collections.Generic.List<string>(identifiedTypeNames);
            }
            System.Collections.Generic.List<string> aList;
            if (LibraryTypes.TypeNames == null)
            {
                aList = null;
            }
            else
            {
                aList = new System.Collections.Generic.List<string>(LibraryTypes.TypeNames);
            }
            System.Collections.Generic.List<System.Collections.Generic.List<string>> allStrings = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
            allStrings.Add(tList);
            allStrings.Add(aList);
            return allStrings;
        }
    }

    /// <summary>
    /// With a package prefix, the first segment of every registered key is replaced as a word. For
    /// example, prefix "org.sample" and key "Alpha.Beta" turn "Alpha" into "org.sample.Alpha".
    /// </summary>
    internal static void AddUsingForTypesToReplace(ref string code)
    {//AddUsingForTypesToReplaced

        if (JavaOptions.PackagePrefix.Length > 0)
        { // -package if top level namespacedisappears
            string typeTopNamespace;
            int dotAt;
            foreach (string key in projectTypesByNamespace.Keys)
            {
                dotAt = StringHelper.IndexOf(key, '.');
                if (dotAt > -1)
                {
                    typeTopNamespace = key.Substring(0, dotAt);
                }
                else
                {
                    typeTopNamespace = key;
                }
                TextReplacer.ReplaceWord(ref code, typeTopNamespace, JavaOptions.PackagePrefix + "." + typeTopNamespace, true, false, true);
            }
        }

        // Keys for "System" and dotted "System." or "Microsoft." namespaces are left as they are.
        // Every other key is lowercased in full, then in its trailing parts, then in its leading
        // parts.
        if (JavaOptions.SimplerImports)
        {//SimplerImports
            foreach (string key in projectTypesByNamespace.Keys)
            {
                if (key == "System")
                {
                    continue;
                }

                if (StringHelper.IndexOf(key, '.') > -1 && (StringHelper.StartsWith(key, "System.") || StringHelper.StartsWith(key, "Microsoft.")))
                {
                    continue;
                }

                string fullKey = key;
                if (JavaOptions.PackagePrefix.Length > 0)
                {
                    fullKey = JavaOptions.PackagePrefix + "." + key;
                }
                else
                {
                    fullKey = key;
                }

                // For example, fullKey "org.sample.Alpha.Beta" becomes "org.sample.alpha.beta"
                // wherever it occurs as a word.
                TextReplacer.ReplaceWord(ref code, fullKey, fullKey.ToLower(), true, false, false);

                string separated = fullKey;
                int dotAt;
                // Drops one leading segment per pass. For the example, it visits
                // "sample.Alpha.Beta", then "Alpha.Beta", then "Beta".
                while ((dotAt = StringHelper.IndexOf(separated, '.')) > -1)
                {
                    separated = separated.Substring(dotAt + 1);
                    // A suffix that is not present in the code is skipped before NamespaceChecks
                    // is consulted.
                    if (TextReplacer.FindWord(code, separated, 0, false, true) <= -1)
                    {
                        continue;
                    }
                    if (NamespaceChecks.CanLowercase(separated, key))
                    {
                        TextReplacer.ReplaceWord(ref code, separated, separated.ToLower(), true, false, false);
                    }
                }

                separated = fullKey;
                // Drops one trailing segment per pass, visiting "org.sample.Alpha", "org.sample"
                // and then "org". Unlike the suffixes, these are lowercased without any check.
                while ((dotAt = StringHelper.LastIndexOf(separated, '.')) > -1)
                {
                    separated = separated.Substring(0, dotAt);

                    TextReplacer.ReplaceWord(ref code, separated, separated.ToLower(), true, false, false);
                }
            }
        }
    }

    /// <summary>
    /// Qualifies every matching word for each queued entry. For example, parent "Alpha.Util", empty
    /// usingPart and TopName "Helper" make "Helper" become "Alpha.Util.Helper".
    /// </summary>
    internal static void ConvertTypesFromMissingNamespace(ref string code, bool convertOption)
    {//ConvertTypesFromMissingNamespace
        System.Collections.Generic.List<MemberMappings> typesToConvert;
        string namespaceOrParentType;
        string usingPart;
        for (int i = 0; i < typesMissingNamespace.Count; i++)
        {
            typesToConvert = typesMissingNamespace[i].TypesToConvert;
            if (typesToConvert == null)
            {
                continue;
            }

            namespaceOrParentType = typesMissingNamespace[i].NamespaceOrParentType;
            usingPart = typesMissingNamespace[i].UsingPart;
            for (int j = 0; j < typesToConvert.Count; j++)
            {
                MemberMappings convert = typesToConvert[j];
                int pos = -1;
                while ((pos = TextReplacer.FindWord(code, convert.TopName, pos + 1, false, true)) > -1)
                {
                    // Class names are matched with no rule, while member names carry a
                    // MatchOptions built from the mapping's Top fields.
                    MatchOptions rule = null;
                    if (convert.IsClassName)
                    {
                        rule = null;
                    }
                    else
                    {
                        rule = new MatchOptions(convert.TopBelongsToComName, false, convert.TopIsDefaultMember, convert.TopIsVariableArityMethod, convert.NumParamsToSendToVariableArityMethod, convert.NumParametersWhenNotSendingToAVariableArityMethod, false);
                    }
                    // When the matcher rejects the occurrence, the scan moves on from pos + 1
                    // without inserting a qualifier.
                    if (CodeRuleMatcher.IsInvalidMatch(code, pos, convert.TopName, convert.IsClassName, convert.TopIsDefaultString, convertOption, "", CodeOrigin.SystemAssemblyCode, SearchScope.Global, rule, true))
                    {
                        continue; //was replaced
                    }

                    // A built-in or keyword name stops this mapping at its first accepted
                    // occurrence, so none of its occurrences are qualified.
                    if (KnownTypes.IsBuiltInType(convert.TopName) || KnownTypes.IsKeywordType(convert.TopName))
                    {
                        break;
                    }

                    TextReplacer.ReplaceAt(ref code, pos, convert.TopName.Length, namespaceOrParentType + usingPart + "." + convert.TopName);
                    // Moves pos onto the original name inside the inserted text. In the example it
                    // moves by 10 + 0 + 1 = 11, and the next search from pos + 1 passes this
                    // occurrence.
                    pos += namespaceOrParentType.Length + usingPart.Length + 1;
                }
            }
        }//next missing namespace
    }

    /// <summary>
    /// Reverses ConvertTypesFromMissingNamespace by collapsing each qualified word back to its
    /// TopName. It uses the same queued entries, so the queue must be unchanged between the two
    /// calls.
    /// </summary>
    internal static void RemoveQualificationFromTypesFromMissingNamespace(ref string code)
    {//RemoveQualificationFromTypesFromMissingNamespace
        for (int i = 0; i < typesMissingNamespace.Count; i++)
        {
            System.Collections.Generic.List<MemberMappings> typesToConvert = typesMissingNamespace[i].TypesToConvert;
            if (typesToConvert == null)
            {
                continue;
            }

            string namespacePart = typesMissingNamespace[i].NamespaceOrParentType;
            string usingPart = typesMissingNamespace[i].UsingPart;
            for (int j = 0; j < typesToConvert.Count; j++)
            {
                MemberMappings convert = typesToConvert[j];
                int pos = -1;
                while ((pos = TextReplacer.FindWord(code, namespacePart + usingPart + "." + convert.TopName, pos + 1, false, true)) > -1)
                {
                    // The length replaced equals the length of the searched text. Because the
                    // replacement is shorter, searching again from pos + 1 cannot revisit it.
                    TextReplacer.ReplaceAt(ref code, pos, namespacePart.Length + usingPart.Length + 1 + convert.TopName.Length, convert.TopName);
                }
            }
        }//next missing namespace
    }
}
