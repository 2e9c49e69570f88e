/*
 * Rewrites type names in converted code text using a static table that maps each source type name
 * to a target name, where "<?>" or "(Of ?)" marks where generic arguments go. The table is filled
 * from TorbeLio.TypeReplacementsList when the class is first used, and it can be changed later by
 * addUnit or replaced by setMap. updateUnits does the rewriting: for each entry it scans the text
 * outside quotes and comments and replaces each match, carrying the source's generic arguments
 * over into the target. The other methods look up entries in either direction and gather member
 * replacements for matching units, and updateMemberReference applies one of them to a member call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static class TangibleTypeReferencesMap
{
    /// <summary>
    /// Runs before any member is first used, so every lookup sees a table loaded from
    /// TorbeLio.TypeReplacementsList.
    /// </summary>
    static TangibleTypeReferencesMap()
    {
        updateUnitsList();
    }

    /// <summary>
    /// Maps source type name to target type name. An empty target means no replacement, and every
    /// method skips such entries. setMap can swap this whole dictionary for the caller's own
    /// instance.
    /// </summary>
    static Dictionary<string, string> sourceUnits = new Dictionary<string, string>();

    /// <summary>
    /// Clears the table and reloads it from TorbeLio.TypeReplacementsList, so anything added
    /// through addUnit is lost.
    /// </summary>
    internal static void updateUnitsList()
    {
        sourceUnits.Clear();
        Dictionary<string, string> units = TorbeLio.TypeReplacementsList;
        foreach (string u in units.Keys)
        {
            if (sourceUnits.ContainsKey(u))
                return;
            sourceUnits.Add(u, units[u]);
        }
    }

    /// <summary>
    /// Forward lookup by exact source name, returning "" when the name is not a key.
    /// </summary>
    internal static string getTargetUnit(string fullName)
    {
        if (sourceUnits.ContainsKey(fullName))
        {
            return sourceUnits[fullName];
        }
        return "";
    }

    /// <summary>
    /// Reverse lookup that returns every source key whose target names the given unit, with
    /// genericsText being the argument list that followed the unit in the code. An empty list means
    /// no entry maps to it.
    /// </summary>
    internal static List<string> getListOfReferencesToUnit(string unit, string genericsText)
    {
        List<string> unitRefs = new List<string>();
        string targetUnit;
        foreach (string srcUnit in sourceUnits.Keys)
        {
            targetUnit = (string)sourceUnits[srcUnit];
            // Entries with an empty target never match.
            if (targetUnit.Length > 0)
            {
                if ((LanguageSettings.outputLanguage == Language.VBCode && targetUnit.Contains("(Of ")) ||
                    (LanguageSettings.outputLanguage != Language.VBCode && targetUnit.IndexOf("<") > -1))
                {
                    int genericIndex;
                    if (LanguageSettings.outputLanguage == Language.VBCode)
                        genericIndex = targetUnit.IndexOf("(Of ?)");
                    else
                        genericIndex = targetUnit.IndexOf("<?>");
                    // A target with a placeholder matches either by its root name when arguments
                    // were supplied, or by its full shape when the unit is nested inside a generic
                    // type.
                    if (genericIndex > -1)
                    {
                        string targetRoot = targetUnit.Substring(0, genericIndex);
                        if (genericsText.Length == 0)
                        {
                            // Example: for target "Bar<?>.Inner", unit "Bar<int>.Inner" and empty
                            // genericsText, targetRoot is "Bar" and, with the close index at the
                            // '>', extraTargetGenParts is ".Inner". The unit starts with "Bar<"
                            // and ends with ">.Inner", so the key is added.
                            if ((LanguageSettings.outputLanguage == Language.VBCode && unit.IndexOf(").") > -1)
                                || (LanguageSettings.outputLanguage != Language.VBCode && unit.IndexOf(">.") > -1))
                            {
                                int closeIndex;
                                if (LanguageSettings.outputLanguage == Language.VBCode)
                                    closeIndex = BracketUtil.FindMatchingOpenOrCloseIndex(targetUnit, genericIndex, BracketType.Round);
                                else
                                    closeIndex = BracketUtil.FindMatchingOpening(targetUnit, genericIndex);
                                if (closeIndex < targetUnit.Length - 1)
                                {
                                    // Has extra-generics information on end of target unit:
                                    string extraTargetGenParts = targetUnit.Substring(closeIndex + 1);
                                    // Check if has extra-generics info on end of source unit:
                                    if (LanguageSettings.outputLanguage == Language.VBCode)
                                    {
                                        if (unit.StartsWith(targetRoot + "(Of ") && unit.EndsWith(")" + extraTargetGenParts))
                                            unitRefs.Add(srcUnit);
                                    }
                                    else
                                    {
                                        if (unit.StartsWith(targetRoot + "<") && unit.EndsWith(">" + extraTargetGenParts))
                                            unitRefs.Add(srcUnit);
                                    }
                                    // Skips the root-name check below for this key, whether or not
                                    // it was added.
                                    continue;
                                }
                            }
                        }
                        // A bare root such as "Bar" only matches a "Bar<?>" target when the code
                        // gave generic arguments.
                        if (targetRoot == unit && genericsText.Length > 0)
                        {
                            unitRefs.Add(srcUnit);
                        }

                    }
                    else if (targetUnit == unit + genericsText)
                    {
                        unitRefs.Add(srcUnit);
                    }
                }
                else if (targetUnit == unit)
                {
                    unitRefs.Add(srcUnit);
                }
            }
        }
        return unitRefs;
    }

    /// <summary>
    /// Returns the target of the first key, in dictionary enumeration order, that
    /// NameMatcher.StartsMatch accepts for this unit, or "" if none does.
    /// </summary>
    internal static string getUnitNameThatStartsWith(string unit)
    {
        string targetUnit;
        foreach (string srcUnit in sourceUnits.Keys)
        {
            if (NameMatcher.StartsMatch(unit, srcUnit))
            {
                targetUnit = (string)sourceUnits[srcUnit];
                return targetUnit;
            }
        }
        return "";
    }

    /// <summary>
    /// The first registration of a name wins: later calls with the same name are ignored, and
    /// TorbeLio.TypeReplacementsList is not updated.
    /// </summary>
    internal static void addUnit(string unitName, string replacementUnitName)
    {
        if (sourceUnits.ContainsKey(unitName))
            return;
        sourceUnits.Add(unitName, replacementUnitName);
    }

    /// <summary>
    /// Builds a new dictionary on each read, so callers can change the result without touching the
    /// table.
    /// </summary>
    internal static Dictionary<string, string> Map
    {
        get
        {
            Dictionary<string, string> m = new Dictionary<string, string>();
            foreach (string srcUnit in sourceUnits.Keys)
            {
                m.Add(srcUnit, (string)sourceUnits[srcUnit]);
            }
            return m;
        }
    }

    /// <summary>
    /// Keeps the caller's dictionary itself as the table, so later changes the caller makes to it
    /// show up here. Then it rewrites TorbeLio.TypeReplacementsList to hold the same pairs.
    /// </summary>
    internal static void setMap(Dictionary<string, string> source)
    {
        sourceUnits = source;
        Dictionary<string, string> units = TorbeLio.TypeReplacementsList;
        units.Clear();
        foreach (string u in sourceUnits.Keys)
        {
            units.Add(u, sourceUnits[u]);
        }
    }

    /// <summary>
    /// Text that is empty or is only an opening or closing brace is returned unchanged.
    /// </summary>
    internal static void updateUnits(ref string text)
    {
        if (text.Length == 0 || text.Trim() == "{" || text.Trim() == "}")
            return;

        // Holds target names that have already been written into this text by non-generic entries,
        // across all keys of this call. Only the keys are used.
        Dictionary<string, string> codeUnitsWithGenTypes = new Dictionary<string, string>();

        string targetUnit, keyUnit;
        int genericProviderIndex;
        string genericsProvider;
        int genericsProviderCloseIndex;
        string unitGenericTypes;
        int index, length;
        string targetText, replacementText, replacementTargetText;
        foreach (string s in sourceUnits.Keys)
        {
            // Entries with an empty target are skipped.
            if (((string)sourceUnits[s]).Length > 0)
            {
                // For C++ output the target is rewritten to use '::' scoping before it is
                // inserted.
                if (LanguageSettings.outputLanguage == Language.CPlusCode)
                    targetUnit = ((string)sourceUnits[s]).Replace(".", "::");
                else
                    targetUnit = (string)sourceUnits[s];

                keyUnit = s;
                if (LanguageSettings.inputLanguage == Language.VBCode)
                    genericProviderIndex = keyUnit.IndexOf("(Of ?)");
                else
                    genericProviderIndex = keyUnit.IndexOf("<?>");
                // Generic key: genericsProvider is the name before the placeholder, and
                // unitGenericTypes is any text after the placeholder's closing bracket, such as a
                // nested member name.
                if (genericProviderIndex > -1)
                {
                    genericsProvider = keyUnit.Substring(0, genericProviderIndex);
                    if (LanguageSettings.inputLanguage == Language.VBCode)
                        genericsProviderCloseIndex = BracketUtil.FindMatchingOpenOrCloseIndex(keyUnit, genericProviderIndex, BracketType.Round);
                    else
                        genericsProviderCloseIndex = BracketUtil.FindMatchingOpening(keyUnit, genericProviderIndex);
                    if (genericsProviderCloseIndex == keyUnit.Length - 1)
                        unitGenericTypes = "";
                    else
                        unitGenericTypes = keyUnit.Substring(genericsProviderCloseIndex + 1).TrimEnd();

                    // Each search restarts after the previous hit; after a rewrite it restarts past
                    // the inserted replacement.
                    index = -1;
                    // Example: key "Foo<?>" with target "Bar<?>" and text "Foo<int> x": the
                    // provider is found at 0, the arguments "<int>" are taken, and "Foo<int>" is
                    // replaced by "Bar<int>".
                    while ((index = CSUtil.FindTextOutsideQuotesAndComments(text, genericsProvider, index + 1, false, true)) > -1)
                    {
                        replacementText = getMatchingGenericsForPattern(text, genericsProvider, index, unitGenericTypes, out length);
                        // A match is used only if generic arguments follow the name and, when the
                        // key has a suffix, the rest of the text contains that suffix.
                        if (length != -1 && (unitGenericTypes.Length <= 0 || CSUtil.containsSubstrings(text.Substring(length + 1), unitGenericTypes, false, true)))
                        {
                            targetText = genericsProvider + replacementText + unitGenericTypes;
                            replacementTargetText = getMatchingGenericsForPattern(targetUnit, replacementText);
                            SourceReplacer.ReplaceTargetInSource(ref text, index, targetText, replacementTargetText);
                            // Example: a 7-character replacement inserted at 10 fills 10..16.
                            // index becomes 16, and the next search starts at 17.
                            index += replacementTargetText.Length - 1;
                        }
                    }

                    // When C++ is the input or output, a second pass looks for the provider
                    // written with '::' in place of '.'.
                    if (LanguageSettings.outputLanguage == Language.CPlusCode || LanguageSettings.inputLanguage == Language.CPlusCode)
                    {
                        // Retrieve text with '.' changed to '::' to phase 2 without generic provider:
                        string genericsProviderScoped = genericsProvider.Replace(".", "::");
                        index = -1;
                        while ((index = CSUtil.FindTextOutsideQuotesAndComments(text, genericsProviderScoped, index + 1, false, true)) > -1)
                        {
                            replacementText = getMatchingGenericsForPattern(text, genericsProviderScoped, index, unitGenericTypes, out length);
                            if (length != -1 && (unitGenericTypes.Length <= 0 || CSUtil.containsSubstrings(text.Substring(length + 1), unitGenericTypes, false, true)))
                            {
                                targetText = genericsProviderScoped + replacementText + unitGenericTypes;
                                replacementTargetText = getMatchingGenericsForPattern(targetUnit, replacementText);
                                SourceReplacer.ReplaceTargetInSource(ref text, index, targetText, replacementTargetText);
                            }
                        }
                    }

                    // Qualified keys get a third pass that searches for the root name returned by
                    // GenericsUtil.getRootUnitAfterGenericsAddition.
                    if (keyUnit.Contains(".") || (LanguageSettings.inputLanguage == Language.CPlusCode && keyUnit.Contains("::")))
                    {
                        string rootUnit = GenericsUtil.getRootUnitAfterGenericsAddition(genericsProvider);
                        index = -1;
                        while ((index = CSUtil.FindTextOutsideQuotesAndComments(text, rootUnit, index + 1, false, true)) > -1)
                        {
                            if (NameMatcher.StartsMatch(rootUnit, genericsProvider))
                            {
                                replacementText = getMatchingGenericsForPattern(text, rootUnit, index, unitGenericTypes, out length);
                                if (length != -1 && (unitGenericTypes.Length <= 0 || CSUtil.containsSubstrings(text.Substring(length + 1), unitGenericTypes, false, true)))
                                {
                                    targetText = rootUnit + replacementText + unitGenericTypes;
                                    replacementTargetText = getMatchingGenericsForPattern(targetUnit, replacementText);
                                    SourceReplacer.ReplaceTargetInSource(ref text, index, targetText, replacementTargetText);
                                }
                            }
                        }
                    }
                }
                else// Not generic.
                {
                    // Set when a target already written into this text for an earlier key starts
                    // with this key plus a member separator. Replacing this key then stops, so
                    // that longer name is not rewritten again.
                    bool isKeyUnitOverloadInText = false;
                    int indexB = -1;
                    while ((indexB = CSUtil.FindTextOutsideQuotesAndComments(text, keyUnit, indexB + 1, false, true)) > -1)
                    {
                        foreach (string u in codeUnitsWithGenTypes.Keys)
                        {
                            if (u.StartsWith(keyUnit + "."))
                            {
                                isKeyUnitOverloadInText = true;
                                break;
                            }
                        }
                        if (isKeyUnitOverloadInText)
                            break;

                        // Each hit is rewritten in place. Advancing by the target length minus one
                        // makes the next search start just past the inserted text.
                        SourceReplacer.ReplaceTargetInSource(ref text, indexB, keyUnit, targetUnit);
                        indexB += targetUnit.Length - 1;
                        if (!codeUnitsWithGenTypes.ContainsKey(targetUnit))
                            codeUnitsWithGenTypes.Add(targetUnit, null);
                    }

                    // The scoped and root-name passes only run if the plain pass did not stop
                    // because of that check.
                    if (!isKeyUnitOverloadInText)
                    {
                        if (LanguageSettings.outputLanguage == Language.CPlusCode || LanguageSettings.inputLanguage == Language.CPlusCode)
                        {
                            // Retrieve text with '.' changed to '::' to phase 2 without generic provider:
                            string keyUnitScoped = keyUnit.Replace(".", "::");

                            indexB = -1;
                            while ((indexB = CSUtil.FindTextOutsideQuotesAndComments(text, keyUnitScoped, indexB + 1, false, true)) > -1)
                            {
                                foreach (string u in codeUnitsWithGenTypes.Keys)
                                {
                                    if (u.StartsWith(keyUnitScoped + "::"))
                                    {
                                        isKeyUnitOverloadInText = true;
                                        break;
                                    }
                                }
                                if (isKeyUnitOverloadInText)
                                    break;

                                // The scoped pass replaces the '::' form with the same target and
                                // records the target in the same way.
                                SourceReplacer.ReplaceTargetInSource(ref text, indexB, keyUnitScoped, targetUnit);
                                if (!codeUnitsWithGenTypes.ContainsKey(targetUnit))
                                    codeUnitsWithGenTypes.Add(targetUnit, null);
                            }
                            // Moves on to the next key and skips the root-name pass.
                            if (isKeyUnitOverloadInText)
                                continue;
                        }

                        // Qualified non-generic keys also replace occurrences of their root name
                        // when NameMatcher.StartsMatch accepts it against the full key.
                        if (keyUnit.Contains(".") || (LanguageSettings.inputLanguage == Language.CPlusCode && keyUnit.Contains("::")))
                        {
                            string rootUnit = GenericsUtil.getRootUnitAfterGenericsAddition(keyUnit);
                            index = -1;
                            while ((index = CSUtil.FindTextOutsideQuotesAndComments(text, rootUnit, index + 1, false, true)) > -1)
                            {
                                if (NameMatcher.StartsMatch(rootUnit, keyUnit))
                                {
                                    SourceReplacer.ReplaceTargetInSource(ref text, index, rootUnit, targetUnit);
                                    index += targetUnit.Length - 1;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads the generic argument list that follows the name matched at index, in '&lt;...&gt;' or
    /// '(Of ...)' form. It returns the list with its brackets, sets closeIndex to the closing
    /// bracket's position, and returns "" with closeIndex -1 when no list follows.
    /// </summary>
    private static string getMatchingGenericsForPattern(string text, string replacementSearchPattern, int index, string unitGenericTypes, out int closeIndex)
    {
        if (CSUtil.Peek(text, index + replacementSearchPattern.Length) == '<')
        {
            int providerOpenIndex = text.IndexOf('<', index + replacementSearchPattern.Length);
            // If the first '<' is not right after the name, one character just before it is
            // removed from this local copy and the open index is moved back by one. The caller's
            // text is not changed.
            if (providerOpenIndex != index + replacementSearchPattern.Length)
            {
                // Some text occurred between the class name and the generic provider. Consume that text.
                text = text.Remove(providerOpenIndex - 1, 1);
                providerOpenIndex--;
            }
            closeIndex = BracketUtil.FindMatchingOpening(text, providerOpenIndex);

            // Example: text "List<int> x" with pattern "List" at 0 gives open index 4 and close
            // index 8, and returns "<int>".
            return text.Substring(providerOpenIndex, 1 + closeIndex - providerOpenIndex);
        }
        else if (text.Substring(index + replacementSearchPattern.Length).TrimStart().StartsWith("(Of "))
        {
            int providerOpenIndex = text.IndexOf("(Of ", index + replacementSearchPattern.Length);
            if (providerOpenIndex != index + replacementSearchPattern.Length)
            {
                // Some text occurred between the class name and the generic provider. Consume that text.
                text = text.Remove(providerOpenIndex - 1, 1);
                providerOpenIndex--;
            }
            closeIndex = BracketUtil.FindMatchingOpenOrCloseIndex(text, providerOpenIndex, BracketType.Round);

            return text.Substring(providerOpenIndex, 1 + closeIndex - providerOpenIndex);
        }
        else
        {
            closeIndex = -1;
            return "";
        }			
    }

    /// <summary>
    /// Puts extracted generic arguments into a target pattern. Example: target "Foo&lt;?&gt;.Bar"
    /// with "&lt;int&gt;" gives root "Foo", suffix ".Bar" and result "Foo&lt;int&gt;.Bar". A target
    /// with no placeholder is returned unchanged and the arguments are dropped.
    /// </summary>
    private static string getMatchingGenericsForPattern(string targetUnit, string replacementText)
    {
        int genericIndex;
        if (LanguageSettings.outputLanguage == Language.VBCode)
            genericIndex = targetUnit.IndexOf("(Of ?)");
        else
            genericIndex = targetUnit.IndexOf("<?>");
        if (genericIndex > -1)
        {
            string targetRoot = targetUnit.Substring(0, genericIndex);
            int targetCloseIndex;
            if (LanguageSettings.outputLanguage == Language.VBCode)
                targetCloseIndex = BracketUtil.FindMatchingOpenOrCloseIndex(targetUnit, genericIndex, BracketType.Round);
            else
                targetCloseIndex = BracketUtil.FindMatchingOpening(targetUnit, genericIndex);
            string unitGenericTypes;
            if (targetCloseIndex == targetUnit.Length - 1)
                unitGenericTypes = "";
            else
                unitGenericTypes = targetUnit.Substring(targetCloseIndex + 1).TrimEnd();

            return targetRoot + replacementText + unitGenericTypes;
        }
        else
            return targetUnit;
    }

    /// <summary>
    /// Appends to memberReplacements the member replacements of every source key whose target is
    /// this unit. If no key maps to it, it uses the unit's own replacements, and null results add
    /// nothing.
    /// </summary>
    internal static void addMemberReplacementsForUnit(string unit, List<MemberReplacement> memberReplacements)
    {
        List<string> unitRefs = getListOfReferencesToUnit(unit, "");
        List<MemberReplacement> replacements;
        if (unitRefs.Count > 0)
        {
            foreach (string unitRef in unitRefs)
            {
                replacements = MemberReplacementsMap.getMemberReplacements(unitRef, false);
                if (replacements != null)
                    memberReplacements.AddRange(replacements);
            }
        }
        else
        {
            replacements = MemberReplacementsMap.getMemberReplacements(unit, false);
            if (replacements != null)
                memberReplacements.AddRange(replacements);
        }
    }

    /// <summary>
    /// Does the same as addMemberReplacementsForUnit for each unit in order, appending everything
    /// into one list.
    /// </summary>
    internal static void addMemberReplacementsForUnits(List<string> units, List<MemberReplacement> memberReplacements)
    {
        List<string> unitRefs;
        List<MemberReplacement> replacements;
        foreach (string unit in units)
        {
            unitRefs = getListOfReferencesToUnit(unit, "");
            if (unitRefs.Count > 0)
            {
                foreach (string unitRef in unitRefs)
                {
                    replacements = MemberReplacementsMap.getMemberReplacements(unitRef, false);
                    if (replacements != null)
                        memberReplacements.AddRange(replacements);
                }
                continue;
            }
            replacements = MemberReplacementsMap.getMemberReplacements(unit, false);
            if (replacements != null)
                memberReplacements.AddRange(replacements);
        }
    }

    /// <summary>
    /// Takes the first replacement that is neither static nor a field and matches both the name and
    /// the parameter count. It replaces whole-word occurrences of the name in text and hands the
    /// new name back through memberName. If nothing matches, or the list is null, both stay
    /// unchanged.
    /// </summary>
    internal static void updateMemberReference(ref string text, ref string memberName, int parameterCount, List<MemberReplacement> memberReplacements)
    {
        if (memberReplacements != null)
        {
            foreach (MemberReplacement replacement in memberReplacements)
            {
                if (!replacement.IsStatic && !replacement.IsField && replacement.SourceName == memberName && replacement.ParameterCount == parameterCount)
                {
                    CSUtil.ReplaceWholeWord(ref text, memberName, replacement.TargetName, false, false, true);
                    memberName = replacement.TargetName;
                    break;
                }
            }
        }
    }
}
