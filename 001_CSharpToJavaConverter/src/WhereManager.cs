/*
 * Keeps static registries, shared across calls, of which property or extension names are defined
 * for which classes, plus a flat set for names with no class. Field names found in the converted
 * code are resolved against these registries. Extensions that are newly found are queued in
 * newExtensionsFound, and the two Prepare methods then use that queue to rewrite a class's source
 * text, either qualifying bare member references with the extension prefix or stripping it again.
 * ResetLists and ResetForNewConversion clear different parts of this state and must be called
 * between conversions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal static class WhereManager
{
    /// <summary>
    /// Clears only the per-pass bookkeeping (accounted-for names and queued extensions), leaving
    /// the class registries intact.
    /// </summary>
    internal static void ResetLists()
    {
        accountedForFields.Clear();
        newExtensionsFound.Clear();
    }

    /// <summary>
    /// Clears the class-less extension set and the dotted-name index, then prunes the per-class
    /// registry. For a Java or C++ source everything is dropped; otherwise entries whose names
    /// start with System, Microsoft.Win32, Microsoft.VisualBasic or Microsoft.SqlServer survive
    /// into the next conversion.
    /// </summary>
    internal static void ResetForNewConversion()
    {
        extensions = new Extensions();
        classFields.Clear();

        if (App.SourceLanguage == CodeLanguages.JavaCode || App.SourceLanguage == CodeLanguages.CPlusCode)
        {
            definedPropertyNamesForClassRelatedValues.Clear();
            return;
        }

        // Keys are collected first because removing from a Dictionary while enumerating its Keys
        // throws.
        HashSet<string> classesToRemove = new HashSet<string>();
        foreach (string className in definedPropertyNamesForClassRelatedValues.Keys)
        {
            if (!StringHelper.StartsWithOrdinal(className, "System") && !StringHelper.StartsWithOrdinal(className, "Microsoft.Win32") && !StringHelper.StartsWithOrdinal(className, "Microsoft.VisualBasic") && !StringHelper.StartsWithOrdinal(className, "Microsoft.SqlServer"))
                classesToRemove.Add(className);
        }

        foreach (string className in classesToRemove)
        {
            definedPropertyNamesForClassRelatedValues.Remove(className);
        }
    }

    /// <summary>
    /// Registry keys are dotted, so C++ scoped names are converted first. When the target is C++
    /// and the source is not Java, "IO::File" matches either "IO.File" or "System.IO.File".
    /// </summary>
    internal static bool ContainsClass(string className_)
    {
        if (App.SourceLanguage == CodeLanguages.CPlusCode)
            return definedPropertyNamesForClassRelatedValues.ContainsKey(className_.Replace("::", "."));

        if (App.TargetLanguage == CodeLanguages.CPlusCode)
            return definedPropertyNamesForClassRelatedValues.ContainsKey(className_.Replace("::", ".")) || (App.SourceLanguage != CodeLanguages.JavaCode && definedPropertyNamesForClassRelatedValues.ContainsKey("System." + className_.Replace("::", ".")));

        return definedPropertyNamesForClassRelatedValues.ContainsKey(className_);
    }

    /// <summary>
    /// Maps every dotted prefix of a recorded name to the remainder after that prefix, built by
    /// AddFieldToFieldsList.
    /// </summary>
    private static Dictionary<string, List<string>> classFields = new Dictionary<string, List<string>>();

    /// <summary>
    /// Indexes each dot in turn. For "a.b.c", key "a" gets "b.c" and key "a.b" gets "c". A name
    /// with no dot adds nothing, and duplicate remainders are skipped.
    /// </summary>
    internal static void AddFieldToFieldsList(string fieldName_)
    {
        if (fieldName_.Length > 0)
        {
            int lastIndex = -1;
            while ((lastIndex = fieldName_.IndexOf('.', lastIndex + 1)) > -1)
            {
                string theClass = fieldName_.Substring(0, lastIndex);
                if (!classFields.ContainsKey(theClass))
                    classFields.Add(theClass, new List<string>());

                string theRemainingName = fieldName_.Substring(lastIndex + 1);
                if (!classFields[theClass].Contains(theRemainingName))
                    classFields[theClass].Add(theRemainingName);
            }
        }
    }

    /// <summary>
    /// Returns the stored list itself, so callers that modify it change the index; returns null
    /// when the class is unknown.
    /// </summary>
    internal static List<string> GetFieldsInClass(string className)
    {
        if (classFields.ContainsKey(className))
            return classFields[className];

        return null;
    }

    /// <summary>
    /// An empty or null class name sends the field to the class-less set. Otherwise the class's
    /// Extensions entry is created on first use and receives both the field and the possible
    /// property name. Unless addAnyway is set and the Java options ask for class files, a new code
    /// file is requested when there is no possible match or every extension gets its own file.
    /// </summary>
    internal static void AddTo(string className_, string fieldName_, string possibleMatch_, bool addAnyway)
    {
        if (className_ == null || className_.Length == 0)
        {
            extensions.Add(fieldName_);
            return;
        }

        if (App.SourceLanguage == CodeLanguages.CPlusCode)
        {
            className_ = className_.Replace("::", ".");
            fieldName_ = fieldName_.Replace("::", ".");
        }

        if (!definedPropertyNamesForClassRelatedValues.ContainsKey(className_))
            definedPropertyNamesForClassRelatedValues.Add(className_, new Extensions());

        definedPropertyNamesForClassRelatedValues[className_].Add(fieldName_);
        definedPropertyNamesForClassRelatedValues[className_].AddPossiblePropertyName(possibleMatch_);

        if (!addAnyway)
        {
            if (JavaTargetOptions.CreateNewClassFile_PropertyNames || JavaTargetOptions.PackagesPrefix.Length > 0)
            {
                if (possibleMatch_.Length == 0 || JavaTargetOptions.CreateClassFileForEveryExtension)
                    NewCodeFilesManager.Create(className_);
            }
        }
    }

    /// <summary>
    /// Succeeds only if the class is registered and its entry matches the field; on failure the out
    /// value is an empty string, not null.
    /// </summary>
    internal static bool IsAMatch(string fieldName_, string className_, out string definedPropName)
    {
        if (definedPropertyNamesForClassRelatedValues.ContainsKey(className_) && definedPropertyNamesForClassRelatedValues[className_].IsAMatch(fieldName_))
        {
            definedPropName = definedPropertyNamesForClassRelatedValues[className_].GetPropertyName(fieldName_);
            return true;
        }

        definedPropName = "";
        return false;
    }

    /// <summary>
    /// Same lookup against the class-less set only.
    /// </summary>
    internal static bool IsAMatch(string fieldName_, out string definedPropName)
    {
        if (extensions.IsAMatch(fieldName_))
        {
            definedPropName = extensions.GetPropertyName(fieldName_);
            return true;
        }

        definedPropName = "";
        return false;
    }

    /// <summary>
    /// Scans every registered class, so a field defined in several classes yields all of them in
    /// dictionary enumeration order.
    /// </summary>
    internal static List<string> GetClassesWithAMatch(string fieldName_)
    {
        List<string> matchingClasses = new List<string>();
        foreach (string className in definedPropertyNamesForClassRelatedValues.Keys)
        {
            if (definedPropertyNamesForClassRelatedValues[className].IsAMatch(fieldName_))
                matchingClasses.Add(className);
        }
        return matchingClasses;
    }

    /// <summary>
    /// Returns the live list of possible property names for a known class, or a new empty list for
    /// an unknown one.
    /// </summary>
    internal static List<string> GetExtensionsNamesList(string className_)
    {
        if (definedPropertyNamesForClassRelatedValues.ContainsKey(className_))
            return definedPropertyNamesForClassRelatedValues[className_].PossiblePropertyNamesFound;
        return new List<string>();
    }

    /// <summary>
    /// Splits the field into class and property parts. It returns true only when the full class is
    /// not registered and either the part before its last dot is registered and matches the last
    /// segment, or the name is a non-System .NET call flagged by BinaryOperatorConverter. In the
    /// second case the owner is empty.
    /// </summary>
    internal static bool GetClassNameAndPropertyName(string fieldName_, out string className_definedIn)
    {
        className_definedIn = "";
        string fullClassName, propNameForField;
        ConverterUtility.GetClassNameAndPropertyNameFromString(fieldName_, out fullClassName, out propNameForField);

        bool nameFound = false;
        // A fully registered class name takes no branch and yields false with an empty owner.
        if (!definedPropertyNamesForClassRelatedValues.ContainsKey(fullClassName))
        {
            int lastDot = fullClassName.LastIndexOf('.');
            if (lastDot > -1)
            {
                string potentialPackagClassName = fullClassName.Substring(0, lastDot);
                if (definedPropertyNamesForClassRelatedValues.ContainsKey(potentialPackagClassName))
                {
                    // The owner is set here even if the member match below fails, so a false
                    // result can still carry a non-empty className_definedIn.
                    nameFound = true;
                    className_definedIn = potentialPackagClassName;
                    string theClass = fullClassName.Substring(lastDot + 1);
                    if (definedPropertyNamesForClassRelatedValues[potentialPackagClassName].IsAMatch(theClass))
                    {
                        int parenth = ConverterUtility.GetLocationOfParenthesis(propNameForField);
                        ExtensionDefinition newEx = new ExtensionDefinition(theClass, propNameForField, ExtensionLocationsFinder.GetUnprocessedNonModuleLocations(potentialPackagClassName, ConverterUtility.GetLocationOfParenthesis(propNameForField), theClass), GetFieldsInModule(potentialPackagClassName, parenth, theClass), potentialPackagClassName);
                        // Extensions without unprocessed locations are not queued, but true is
                        // still returned.
                        if (newEx.UnprocessedNonModuleLocations_I != null)
                            newExtensionsFound.Add(newEx);
                        return true;
                    }
                }
            }
            if (!nameFound)
            {
                int parenth = ConverterUtility.GetLocationOfParenthesis(propNameForField);
                if (!StringHelper.StartsWithOrdinal(fullClassName, "System") && BinaryOperatorConverter.IsDotNetFunctionWithDeprecatedLastParameterOmitted(fullClassName, parenth))
                {
                    ExtensionDefinition newEx = new ExtensionDefinition(fullClassName, propNameForField, ExtensionLocationsFinder.GetUnprocessedNonModuleLocations("", parenth, fullClassName), GetFieldsInModule("", parenth, fullClassName), "");
                    if (newEx.UnprocessedNonModuleLocations_I != null)
                        newExtensionsFound.Add(newEx);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Resolves the field, then, unless addAnyway is set, records it in accountedForFields. The
    /// duplicate flag is raised when the resolved owner (or, if unresolved, the field itself) was
    /// already recorded; in that case nothing new is added.
    /// </summary>
    internal static void HandleUnaccountedFieldsBeforeAndIncludingTheWhere(string fieldName_, bool addAnyway, out bool unaccountedForField_alreadyExistsInAnotherClass, out bool unaccountedForField_fullClassNameFound, out string className_definedIn)
    {
        unaccountedForField_alreadyExistsInAnotherClass = false;
        unaccountedForField_fullClassNameFound = GetClassNameAndPropertyName(fieldName_, out className_definedIn);

        if (!addAnyway)
        {
            if (unaccountedForField_fullClassNameFound)
            {
                if (accountedForFields.Contains(className_definedIn))
                {
                    unaccountedForField_alreadyExistsInAnotherClass = true;
                    return;
                }

                // The owner is added before the field so both count as accounted for; an empty
                // owner from the .NET-call branch is not stored.
                if (className_definedIn.Length > 0)
                    accountedForFields.Add(className_definedIn);

                if (!accountedForFields.Contains(fieldName_))
                    accountedForFields.Add(fieldName_);
            }
            else
            {
                if (accountedForFields.Contains(fieldName_))
                {
                    unaccountedForField_alreadyExistsInAnotherClass = true;
                    return;
                }

                accountedForFields.Add(fieldName_);
            }
        }
    }

    /// <summary>
    /// Convenience overload that always records (addAnyway false) and discards the outputs.
    /// </summary>
    internal static void HandleUnaccountedFieldsBeforeAndIncludingTheWhere(string fieldName_)
    {
        bool unaccountedForField_alreadyExistsInAnotherClass;
        bool unaccountedForField_fullClassNameFound;
        string className_definedIn;
        HandleUnaccountedFieldsBeforeAndIncludingTheWhere(fieldName_, false, out unaccountedForField_alreadyExistsInAnotherClass, out unaccountedForField_fullClassNameFound, out className_definedIn);
    }

    internal static void HandleUnaccountedFieldsBeforeAndIncludingTheWhere(string fieldName_, out bool unaccountedForField_fullClassNameFound)
    {
        bool unaccountedForField_alreadyExistsInAnotherClass;
        string className_definedIn;
        HandleUnaccountedFieldsBeforeAndIncludingTheWhere(fieldName_, false, out unaccountedForField_alreadyExistsInAnotherClass, out unaccountedForField_fullClassNameFound, out className_definedIn);
    }

    /// <summary>
    /// Scans backwards and removes one occurrence only, the most recently added one.
    /// </summary>
    internal static void RemoveLastAccountedForUnaccountedField(string fieldName_)
    {
        for (int i = accountedForFields.Count - 1; i >= 0; i--)
        {
            if (accountedForFields[i] == fieldName_)
            {
                accountedForFields.RemoveAt(i);
                break;
            }
        }
    }

    internal static bool AddedToAccountedForFields(string fieldName_)
    {
        return accountedForFields.Contains(fieldName_);
    }

    internal static bool AccountedForFieldsListContainsNames
    {
        get { return accountedForFields.Count > 0; }
    }

    /// <summary>
    /// Exposes the live list; AccountedForFieldsList below returns a copy that is safe to keep
    /// across later changes.
    /// </summary>
    internal static List<string> AccountedForFields
    {
        get { return accountedForFields; }
    }

    internal static List<string> AccountedForFieldsList
    {
        get
        {
            if (accountedForFields == null)
                return null;

            return new List<string>(accountedForFields);
        }
    }

    private static List<string> GetFieldsInModule(string moduleName, int parenth, string builderString)
    {
        return ModuleFieldsFinder.GetFieldsInModule(moduleName, parenth, builderString);
    }

    /// <summary>
    /// For each queued extension, two passes rewrite whole-word occurrences in classString. The
    /// first prefixes names in Locations_I with "Class.Extension(params)." where a local extension
    /// is confirmed. The second prefixes unprocessed locations with "Extension(params)." unless
    /// OldPropertyNameHandler has already handled the occurrence.
    /// </summary>
    internal static void PrepareClassRelatedWhereClauses(ref string classString, bool isExtension)
    {
        for (int i = 0; i < newExtensionsFound.Count; i++)
        {
            List<string> extensionLocationsinClass = newExtensionsFound[i].Locations_I;
            if (extensionLocationsinClass != null)
            {
                string theClass = newExtensionsFound[i].ClassName;

                string extensionName = newExtensionsFound[i].Name_I;
                string paramString = newExtensionsFound[i].ParamString_I;
                for (int j = 0; j < extensionLocationsinClass.Count; j++)
                {
                    int extLocation = -1;
                    while ((extLocation = StringHelper.IndexOfWord(classString, extensionLocationsinClass[j], extLocation + 1, false, true, false)) > -1)
                    {
                        // With class "M", extension "E" and params "()", location "x" becomes
                        // "M.E().x"; the trailing '?' of this text is trimmed when
                        // replaceLocationName is reported.
                        string newExtensionName = (theClass.Length > 0 ? theClass + "." : "") + extensionName + paramString + "." + extensionLocationsinClass[j];
                        bool replaceLocationName;
                        if (CSharpOutputTransformer.IsLocationOfLocalExtension(classString, extLocation, extensionLocationsinClass[j], newExtensionName, out replaceLocationName))
                            StringHelper.ReplaceSubstringAtSpecificLocation(ref classString, extLocation, extensionLocationsinClass[j].Length, replaceLocationName ? newExtensionName.TrimEnd('?') : newExtensionName);
                        // Moves past the inserted prefix (6 characters in the example above), so
                        // the next search starts inside the same name and does not match it again.
                        extLocation += (theClass.Length > 0 ? theClass.Length + 1 : 0) + extensionName.Length + paramString.Length + 1;
                    }
                }
            }

            List<ExtensionLocationsAndInfo> extensionLocationDetailsInClassList = newExtensionsFound[i].UnprocessedNonModuleLocations_I;
            if (extensionLocationDetailsInClassList != null)
            {
                string extensionName = newExtensionsFound[i].Name_I;
                string paramString = newExtensionsFound[i].ParamString_I;
                for (int j = 0; j < extensionLocationDetailsInClassList.Count; j++)
                {
                    ExtensionLocationsAndInfo extLocationDets = extensionLocationDetailsInClassList[j];
                    int extLocation = -1;
                    while ((extLocation = StringHelper.IndexOfWord(classString, extLocationDets.LocationName, extLocation + 1, false, true, false)) > -1)
                    {
                        DefinedPropertyOrExtension propOrExt;
                        // Call-type locations pass no property info to the handler.
                        if (extLocationDets.IsCallType)
                            propOrExt = null;
                        else
                            propOrExt = new DefinedPropertyOrExtension(extLocationDets.DefinedPropName, false, extLocationDets.fieldPropMatch, extLocationDets.DefinedPropParamString, extLocationDets.FieldPropParamString, extLocationDets.builderCall, false);
                        if (!OldPropertyNameHandler.HandleOldPropertyNameBeforePossibleModulePrefix(classString, extLocation, extLocationDets.LocationName, "", extLocationDets.IsCallType, isExtension, LanguageConstructs.SystemAssemblyCode, OverUnderLoadAssessments.Global, propOrExt, true))
                        {
                            // Operator-overload parameters and extra local variables stop the scan
                            // for this location name only; the loop continues with the next
                            // location.
                            if (AbstractClass.IsOperatorOverloadParameter(extLocationDets.LocationName) || AbstractClass.IsExtraLocalVariable(extLocationDets.LocationName))
                                break;

                            StringHelper.ReplaceSubstringAtSpecificLocation(ref classString, extLocation, extLocationDets.LocationName.Length, extensionName + paramString + "." + extLocationDets.LocationName);

                            // Skips the inserted prefix so the rewritten occurrence is not found
                            // again.
                            extLocation += extensionName.Length + paramString.Length + 1;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Undoes the second pass of PrepareClassRelatedWhereClauses: each "Extension(params).Location"
    /// is replaced by the bare location name. No manual advance is needed, because the text becomes
    /// shorter and the search resumes one character later.
    /// </summary>
    internal static void PrepareClassRelatedWithoutWhereClauses(ref string classString)
    {
        for (int i = 0; i < newExtensionsFound.Count; i++)
        {
            List<ExtensionLocationsAndInfo> extensionLocationDetailsInClassList = newExtensionsFound[i].UnprocessedNonModuleLocations_I;
            if (extensionLocationDetailsInClassList != null)
            {
                string extensionName = newExtensionsFound[i].Name_I;
                string paramString = newExtensionsFound[i].ParamString_I;
                for (int j = 0; j < extensionLocationDetailsInClassList.Count; j++)
                {
                    ExtensionLocationsAndInfo extLocationDets = extensionLocationDetailsInClassList[j];
                    int extLocation = -1;
                    while ((extLocation = StringHelper.IndexOfWord(classString, extensionName + paramString + "." + extLocationDets.LocationName, extLocation + 1, false, true, false)) > -1)
                    {
                        StringHelper.ReplaceSubstringAtSpecificLocation(ref classString, extLocation, extensionName.Length + paramString.Length + 1 + extLocationDets.LocationName.Length, extLocationDets.LocationName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Per-class registry keyed by dotted class name; entries with System or Microsoft.* prefixes
    /// survive ResetForNewConversion for C#-like sources.
    /// </summary>
    private static Dictionary<string, Extensions> definedPropertyNamesForClassRelatedValues = new Dictionary<string, Extensions>();
    /// <summary>
    /// Names registered without a class; replaced with a new set on each conversion.
    /// </summary>
    private static Extensions extensions = new Extensions();
    /// <summary>
    /// Ordered list, so the last occurrence can be removed; it can hold duplicates only through
    /// RemoveLast followed by re-adding.
    /// </summary>
    private static List<string> accountedForFields = new List<string>();
    /// <summary>
    /// Filled by GetClassNameAndPropertyName and read by both Prepare methods until ResetLists
    /// clears it.
    /// </summary>
    private static List<ExtensionDefinition> newExtensionsFound = new List<ExtensionDefinition>();
}
