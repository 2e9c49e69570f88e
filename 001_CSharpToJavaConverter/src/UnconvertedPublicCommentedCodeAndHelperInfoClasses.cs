/*
 * Fills a message table for helper-page types and collects unconverted code entries during a
 * conversion run, grouped by file-name hash. Add files each entry under the hash of the file being
 * converted and records that file's project path. HasEntries and GetEntries answer only for
 * project paths recorded this way. They try an exact hash first and then fall back to
 * FileNameHashComparer matching. Clear empties both tables between runs.
 */
using System;
using System.Collections.Generic;

internal static class HelperInfoPageInfoFiller
{
    /// <summary>
    /// Dictionary.Add throws if a key is already present, so each page type can be added once per
    /// dictionary. A second call on the same dictionary fails on its first entry.
    /// </summary>
    internal static void AddHelperInfoPageInfo(Dictionary<HelperInfoPageType, HelperInfoPageEntry> helperInfoPageInfo)
    {
        helperInfoPageInfo.Add(HelperInfoPageType.IteratorsOnlyConvertedWithinLoopContexts, new HelperInfoPageEntry(".NET iterators are only converted within the context of 'while' and 'for' loops:", HintCategory.ToDo, true, false));
        helperInfoPageInfo.Add(HelperInfoPageType.NoJavaConcurrentHashMapMethodEquivalent, new HelperInfoPageEntry("There is no Java ConcurrentHashMap equivalent to this .NET ConcurrentDictionary method:", HintCategory.ToDo, true, false));
        helperInfoPageInfo.Add(HelperInfoPageType.NoJavaTwoArgumentVersionOfRandomNextInt, new HelperInfoPageEntry("There is no two-argument version of 'nextInt' in Java:", HintCategory.ToDo, true, false));
        helperInfoPageInfo.Add(HelperInfoPageType.ComparisonInvolvingNullableTypeInstances, new HelperInfoPageEntry("Comparisons involving nullable type instances are not converted to null-value logic:", HintCategory.ToDo, true, false));
        helperInfoPageInfo.Add(HelperInfoPageType.ArithmeticOperationInvolvingNullableTypeInstances, new HelperInfoPageEntry("Arithmetic operations involving nullable type instances are not converted to null-value logic:", HintCategory.ToDo, true, false));
        helperInfoPageInfo.Add(HelperInfoPageType.BitwiseOperationInvolvingNullableTypeInstances, new HelperInfoPageEntry("Bitwise operations involving nullable type instances are not converted to null-value logic:", HintCategory.ToDo, true, false));
        helperInfoPageInfo.Add(HelperInfoPageType.NoEquivalentToGetLowerBound, new HelperInfoPageEntry("There is no equivalent to 'GetLowerBound' in Java:", HintCategory.ToDo, true, false));
        helperInfoPageInfo.Add(HelperInfoPageType.NoIgnoreCaseParameterForEnumValueOf, new HelperInfoPageEntry("Java does not have an 'ignoreCase' parameter for the static 'valueOf' method of enum types:", HintCategory.Warning, true, true));
        helperInfoPageInfo.Add(HelperInfoPageType.NoEquivalentToMidpointRounding, new HelperInfoPageEntry("There is no equivalent in Java to Math.Round used with MidpointRounding:", HintCategory.ToDo, true, false));
        // The '...' is literal text, and the target language name is spliced in before the colon.
        helperInfoPageInfo.Add(HelperInfoPageType.FormatSpecifierIsNotConverted, new HelperInfoPageEntry("The '...' format specifier is not converted to " + ProductStrings.TargetLanguageName + ":", HintCategory.ToDo, true, false));
        helperInfoPageInfo.Add(HelperInfoPageType.UpperBoundOrGetLengthMethodCanOnlyBeConvertedWhenArgumentIsIntegerLiteral, new HelperInfoPageEntry("The .NET '...' method can only be converted when the argument is an integer literal:", HintCategory.ToDo, true, false));
    }
}

internal static class UnconvertedPublicCommentedCode
{
    /// <summary>
    /// Entries for each hash are kept in the order Add received them.
    /// </summary>
    private static Dictionary<string, List<UnconvertedCodeEntry>> entriesByFileNameHash = new Dictionary<string, List<UnconvertedCodeEntry>>();
    /// <summary>
    /// Used as a set: only the keys are read, and every value is null.
    /// </summary>
    private static Dictionary<string, string> projectFilePaths = new Dictionary<string, string>();

    internal static void Clear()
    {
        entriesByFileNameHash.Clear();
        projectFilePaths.Clear();
    }

    internal static void Add(int lineNumber, int characterPosition, string convertedHintText, string unconvertedCode, bool leaveAsIs)
    {
        // The hash is read from CurrentConversion at call time, so an entry belongs to whichever
        // file is being converted when Add runs.
        string fileNamehash = CurrentConversion.FileNameHash;

        if (!entriesByFileNameHash.ContainsKey(fileNamehash))
        {
            entriesByFileNameHash.Add(fileNamehash, new List<UnconvertedCodeEntry>());

            // The project path is registered only when a hash gets its first entry; later entries
            // for that hash skip this step.
            string projectFilePath = CurrentConversion.GetProjectFilePath();
            if (!projectFilePaths.ContainsKey(projectFilePath))
                projectFilePaths.Add(projectFilePath, null);
        }

        // Both the raw code and its normalized form from CurrentConversion.NormalizeCode are
        // stored with each entry.
        entriesByFileNameHash[fileNamehash].Add(new UnconvertedCodeEntry(convertedHintText, lineNumber, characterPosition, unconvertedCode, CurrentConversion.NormalizeCode(unconvertedCode), leaveAsIs));
    }

    internal static bool HasEntries(string fileNamehash, string projectFilePath)
    {
        // An unrecorded project path returns false, even when entries exist under the given hash.
        if (!projectFilePaths.ContainsKey(projectFilePath))
            return false;
        else if (entriesByFileNameHash.ContainsKey(fileNamehash))
            return true;

        // The fallback returns true for the first stored key that FileNameHashComparer accepts.
        foreach (string key in entriesByFileNameHash.Keys)
            if (FileNameHashComparer.Matches(fileNamehash, key))
                return true;

        return false;
    }

    internal static List<UnconvertedCodeEntry> GetEntries(string fileNamehash, string projectFilePath)
    {
        // Returns null rather than an empty list when nothing matches, so callers must check for
        // null.
        if (!projectFilePaths.ContainsKey(projectFilePath))
            return null;
        else if (entriesByFileNameHash.ContainsKey(fileNamehash))
            return entriesByFileNameHash[fileNamehash];

        // This uses the same fallback as HasEntries, so the two methods agree on which hashes have
        // entries. If several keys match, the first one in key enumeration order supplies the
        // list.
        foreach (string key in entriesByFileNameHash.Keys)
            if (FileNameHashComparer.Matches(fileNamehash, key))
                return entriesByFileNameHash[key];

        return null;
    }

    /// <summary>
    /// This is an exact-hash lookup only: it skips the project-path check and comparer matching.
    /// </summary>
    internal static List<UnconvertedCodeEntry> GetEntriesForHash(string fileNamehash)
    {
        if (entriesByFileNameHash.ContainsKey(fileNamehash))
            return entriesByFileNameHash[fileNamehash];
        else
            return null;
    }
}
