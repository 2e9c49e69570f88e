/*
 * Keeps a static table that maps source type strings to replacement type strings, filled from
 * TorbeLio.TypeReplacementsList, and uses it to rewrite type references in text. GetTypeAndParams
 * and GetTypeParameters split a type string into a core name and comma-separated parameters,
 * written either in angle brackets or as "(Of ...)". GetFullTypeMappings uses these to find keys
 * whose values fit a given type and parameter list, and MapType and MapTypes pass those keys to
 * TypeMapAidClass.GetMaps. FixGenerics scans the text for every table entry; at each position
 * TypePositionHelper.IsTypeAtPos accepts, GetTypeParamsAtPos checks and rebuilds the parameter
 * list before the name itself is replaced. The table is shared static state: the static
 * constructor fills it, SetTypeMappings swaps it and rewrites the global list, and
 * RefreshTypesOfDotNetFxMath rebuilds it from that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

    static class TypeComparer_Math
    {
        /// <summary>
        /// Keys are source-side type strings, which may carry a parameter list, and values are
        /// their replacements. GetFullTypeMappings and FixGenerics pass over entries whose value is
        /// empty.
        /// </summary>
        static private System.Collections.Generic.Dictionary<string, string> TypesOfDotNetFxMath = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Runs the refresh before any member of the class is used, so lookups work on the global
        /// list's contents from the start.
        /// </summary>
        static TypeComparer_Math()
        {
            RefreshTypesOfDotNetFxMath();
        }

        public static void RefreshTypesOfDotNetFxMath()
        {
            // The table is emptied and each pair is added again, so entries added earlier through
            // AddTypeMapping are dropped unless the global list also holds them.
            TypesOfDotNetFxMath.Clear();

            // copy global dictionary.
            System.Collections.Generic.Dictionary<string, string> TypeReplacements = TorbeLio.TypeReplacementsList;

            foreach (string key in TypeReplacements.Keys)
            {
                // On a key that is already present, the method returns and copies nothing more,
                // rather than overwriting the entry.
                if (TypesOfDotNetFxMath.ContainsKey(key))
                    return;

                TypesOfDotNetFxMath.Add(key, TypeReplacements[key]);
            }
        }

        /// <summary>
        /// The lookup is exact and case-sensitive. A missing key yields "" instead of null, so
        /// callers test for an empty string.
        /// </summary>
        public static string GetTypeMapping(string dotNetType)
        {
            if (TypesOfDotNetFxMath.ContainsKey(dotNetType))
                return TypesOfDotNetFxMath[dotNetType];
            return "";
        }

        /// <summary>
        /// Returns every key whose value names oldType with parameters that fit paramList. For
        /// example, with paramList "&lt;int&gt;" and a value "List&lt;?&gt;", the core "List"
        /// matches and "?" fits any parameter, so that key is added. A generic value is never added
        /// when paramList yields no parameters. A plain value is added only when it equals oldType
        /// exactly, whatever paramList holds.
        /// </summary>
        public static System.Collections.Generic.List<string> GetFullTypeMappings(string oldType, string paramList)
        {
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();

            string[] paramStrings = GetTypeParameters(paramList);

            foreach (string key in TypesOfDotNetFxMath.Keys)
            {
                string val = TypesOfDotNetFxMath[key];

                // Entries with an empty value take no part in the search.
                if (val.Length > 0)
                {
                    // The generic marker depends on the input language: "(Of " is checked when
                    // LanguageIn is Java, and '<' for every other input language.
                    if ((LanguageSettings.LanguageIn == SupportedLanguage.Java && val.Contains("(Of ")) ||
                        (LanguageSettings.LanguageIn != SupportedLanguage.Java && StringHelperClass.IndexOfChar(val, '<') > -1))
                    {
                        if (paramStrings != null)
                        {
                            string oldTypeGeneric = ""; 
                            string[] oldTypeGenericParams = null;

                            // Only oldTypeCore and oldTypeGenericParams are used. The delimited
                            // string is ignored.
                            GetTypeAndParams(val, out string oldTypeCore, out oldTypeGeneric, out oldTypeGenericParams);

                            if (oldTypeCore == oldType)
                            {
                                // foundMatch is set to true when the counts differ or when a
                                // parameter pair does not fit. The key is added only while it
                                // stays false.
                                bool foundMatch = false;

                                if (oldTypeGenericParams.Length == paramStrings.Length)
                                {
                                    for (int ii = 0; ii < oldTypeGenericParams.Length; ii++)
                                    {
                                        string oldTypeGenericParam = oldTypeGenericParams[ii].Trim();
                                        string pararamString = paramStrings[ii].Trim();

                                        // A "?" in the stored value fits any parameter at that
                                        // place.
                                        if (oldTypeGenericParam == "?")
                                            continue;

                                        if (pararamString == oldTypeGenericParam)
                                            continue;

                                        // Two parameters that differ as text still fit when
                                        // LanguageEnumFromKeyWordLang gives both the same value
                                        // other than None.
                                        KeyWordLanguage langIn1 = TypeDeclarationComparer.LanguageEnumFromKeyWordLang(pararamString);
                                        KeyWordLanguage langIn2 = TypeDeclarationComparer.LanguageEnumFromKeyWordLang(oldTypeGenericParam);

                                        if (langIn1 != KeyWordLanguage.None && langIn1 == langIn2)
                                            continue;

                                        foundMatch = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    foundMatch = true;
                                }

                                if (!foundMatch)
                                    result.Add(key);
                            }
                        }
                    }
                    else if (val == oldType)
                    {
                        result.Add(key);                        
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike GetTypeMapping, the comparison ignores case. Every key is checked in enumeration
        /// order, and the value of the first key that matches is returned. The result is "" when no
        /// key matches.
        /// </summary>
        public static string GetMatchingMathType(string dotNetType)
        {
            foreach (string key in TypesOfDotNetFxMath.Keys)
            {
                if (StringHelperClass.StringEqualsIgnoreCase(dotNetType, key))
                    return TypesOfDotNetFxMath[key];
            }

            return "";
        }

        /// <summary>
        /// The first mapping stored for a key wins. A later call with the same key is ignored and
        /// does not overwrite it.
        /// </summary>
        public static void AddTypeMapping(string dotNetType, string replacement)
        {
            if (!TypesOfDotNetFxMath.ContainsKey(dotNetType))
                TypesOfDotNetFxMath.Add(dotNetType, replacement);
        }

        /// <summary>
        /// Each get builds a new dictionary, so a caller that edits the result does not change the
        /// table.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> TypeMappings
        {
            get
            {
                System.Collections.Generic.Dictionary<string, string> result = new System.Collections.Generic.Dictionary<string, string>();

                foreach (string key in TypesOfDotNetFxMath.Keys)
                {
                    result.Add(key, TypesOfDotNetFxMath[key]);
                }

                return result;
            }
        }

        /// <summary>
        /// The table becomes the given dictionary object itself, so later edits the caller makes to
        /// it appear here. The global list is then emptied and refilled with the same pairs, so
        /// RefreshTypesOfDotNetFxMath rebuilds the same contents.
        /// </summary>
        public static void SetTypeMappings(System.Collections.Generic.Dictionary<string, string> mappings)
        {
            TypesOfDotNetFxMath = mappings;

            System.Collections.Generic.Dictionary<string, string> TypeReplacements = TorbeLio.TypeReplacementsList;
            TypeReplacements.Clear();

            foreach (string key in TypesOfDotNetFxMath.Keys)
            {
                TypeReplacements.Add(key, TypesOfDotNetFxMath[key]);
            }
        }

        /// <summary>
        /// Rewrites, in place, every type reference in fileString that some table key matches,
        /// including the reference's parameter list. A string that is empty, or that is only "{" or
        /// "}" after trimming, is returned unchanged. Each entry can go through up to three scans:
        /// the plain core name, the "::" form when C++ is involved, and the name without its outer
        /// nesting when the core is qualified.
        /// </summary>
        public static void FixGenerics(ref string fileString)
        {
            if (fileString.Length == 0 || fileString.Trim() == "{" || fileString.Trim() == "}")
                return;

            // Holds replacement strings already written into fileString. A later key that is an
            // outer part of one of them is skipped.
            System.Collections.Generic.HashSet<string> typesDone = new System.Collections.Generic.HashSet<string>();

            foreach (string key in TypesOfDotNetFxMath.Keys)
            {
                if (TypesOfDotNetFxMath[key].Length == 0)
                    continue;

                string langStr;
               // For C++ input, the dots in the replacement become "::", so the name is written in
               // that language's form.
               if (LanguageSettings.LanguageIn == SupportedLanguage.CPlusCode)
                    langStr = TypesOfDotNetFxMath[key].Replace(".", "::");
                else
                    langStr = TypesOfDotNetFxMath[key];

                string dotNetTypeCore, dotNetTypeGeneric = ""; string[] paramStrings1 = null;

                // The key and the replacement are both split into a core and a parameter array.
                // The two arrays are compared and merged at each hit.
                GetTypeAndParams(key, out dotNetTypeCore, out dotNetTypeGeneric, out paramStrings1);

                string javaTypeCore, javaTypeGeneric; 
                string[] paramStrings2 = null;

                GetTypeAndParams(langStr, out javaTypeCore, out javaTypeGeneric, out paramStrings2);
                
                // search list to see if this key is already a subset of one of the extract.
                bool foundExisting = false;

                foreach (string extractKey in typesDone)
                {
                    // For example, if typesDone holds "X.Y.Z" and this key's core is "X.Y" with no
                    // parameters, "X.Y." is a prefix of it. The entry is then skipped so that the
                    // inner name written earlier is not rewritten.
                    if (StringHelperClass.StringStartsWith(extractKey, dotNetTypeCore + dotNetTypeGeneric + "."))
                    {
                        foundExisting = true;
                        break;
                    }               

                    if (LanguageSettings.LanguageIn == SupportedLanguage.CPlusCode || LanguageSettings.LanguageOut == SupportedLanguage.CPlusCode)
                    {
                        string dotNetTypeCPlus = dotNetTypeCore.Replace(".", "::") + dotNetTypeGeneric.Replace(".", "::"); // CPLUS
                        if (StringHelperClass.StringStartsWith(extractKey, dotNetTypeCPlus + "::"))
                        {
                            foundExisting = true;
                            break;
                        }
                    }
                }

                if (foundExisting)
                    continue;

                // Starting at -1 makes the first search begin at 0. Each later search begins one
                // character after the previous hit.
                int index = -1;

                while ((index = StringHelperClass.IndexOfSubstring(fileString, dotNetTypeCore, index + 1, false, true)) > -1)
                {
                    if (TypePositionHelper.IsTypeAtPos(fileString, index, dotNetTypeCore, langStr, out bool sameTypeNames))
                    {
                        string substituteParams;

                       // GetTypeParamsAtPos reads the text right after the name. It returns false
                       // when that text's parameters do not fit the key, and the hit is then left
                       // alone.
                       if (GetTypeParamsAtPos(fileString, index + dotNetTypeCore.Length, paramStrings1, paramStrings2, out int extractStart, out int extractEnd, out substituteParams))
                       {
                            // A non-empty result either replaces the existing list or, when the
                            // text had none, is inserted right after the name. The span runs from
                            // extractStart to extractEnd inclusive, so start 10 and end 14 replace
                            // 5 characters.
                            if (substituteParams.Length > 0)
                            {                              
                                if (extractStart > -1 && extractEnd > -1)
                                {
                                    if (LanguageSettings.LanguageOut == SupportedLanguage.Java)
                                        StringHelperClass.StringBuilderReplace(ref fileString, extractStart, 1 + extractEnd - extractStart, "(Of " + substituteParams + ")");
                                    else
                                        StringHelperClass.StringBuilderReplace(ref fileString, extractStart, 1 + extractEnd - extractStart, "<" + substituteParams + ">");
                                }
                                else
                                {
                                    if (LanguageSettings.LanguageOut == SupportedLanguage.Java)
                                        fileString = fileString.Insert(index + dotNetTypeCore.Length, "(Of " + substituteParams + ")");
                                    else
                                        fileString = fileString.Insert(index + dotNetTypeCore.Length, "<" + substituteParams + ">");
                                }
                            }
                            else if (extractStart > -1 && extractEnd > -1)
                            {
                                fileString = fileString.Remove(extractStart, 1 + extractEnd - extractStart);
                            }

                            // The parameter list is edited before the name. extractStart and
                            // extractEnd were found in the unedited text after the name, so
                            // replacing the name first would shift them. When IsTypeAtPos reports
                            // sameTypeNames, the trailing '?' of the replacement core is dropped.
                            StringHelperClass.StringBuilderReplace(ref fileString, index, dotNetTypeCore.Length, sameTypeNames == false ? javaTypeCore : javaTypeCore.TrimEnd('?'));  // not handling any Spaces or comments, should be safe.

                            // The replacement is recorded so that later shorter keys that prefix
                            // it are skipped.
                            if (typesDone.Contains(langStr) == false)
                                typesDone.Add(langStr);
                        }
                    }
                }

                // This second scan runs when either side is C++, and looks for the key's core
                // written with "::". It follows the same steps as the first scan.
                if (LanguageSettings.LanguageIn == SupportedLanguage.CPlusCode || LanguageSettings.LanguageOut == SupportedLanguage.CPlusCode)
                {
                    string dotNetTypeCPlus = dotNetTypeCore.Replace(".", "::"); // CPLUS

                    index = -1;

                    while ((index = StringHelperClass.IndexOfSubstring(fileString, dotNetTypeCPlus, index + 1, false, true)) > -1)
                    {
                        if (TypePositionHelper.IsTypeAtPos(fileString, index, dotNetTypeCPlus, langStr, out bool sameTypeNames))
                        {
                            string substituteParams;

                            if (GetTypeParamsAtPos(fileString, index + dotNetTypeCPlus.Length, paramStrings1, paramStrings2, out int extractStart, out int extractEnd, out substituteParams))
                            {
                                if (substituteParams.Length > 0)
                                {
                                    if (extractStart > -1 && extractEnd > -1)
                                    {
                                        if (LanguageSettings.LanguageOut == SupportedLanguage.Java)
                                            StringHelperClass.StringBuilderReplace(ref fileString, extractStart, 1 + extractEnd - extractStart, "(Of " + substituteParams + ")");
                                        else
                                            StringHelperClass.StringBuilderReplace(ref fileString, extractStart, 1 + extractEnd - extractStart, "<" + substituteParams + ">");
                                    }
                                    else
                                    {
                                        if (LanguageSettings.LanguageOut == SupportedLanguage.Java)
                                            fileString = fileString.Insert(index + dotNetTypeCPlus.Length, "(Of " + substituteParams + ")");
                                        else
                                            fileString = fileString.Insert(index + dotNetTypeCPlus.Length, "<" + substituteParams + ">");
                                    }
                                }
                                else if (extractStart > -1 && extractEnd > -1)
                                {
                                    fileString = fileString.Remove(extractStart, 1 + extractEnd - extractStart);
                                }

                                StringHelperClass.StringBuilderReplace(ref fileString, index, dotNetTypeCPlus.Length, sameTypeNames == false ? javaTypeCore : javaTypeCore.TrimEnd('?'));  // not handling any Spaces or comments, should be safe.

                                if (typesDone.Contains(langStr) == false)
                                    typesDone.Add(langStr);
                            }
                        }
                    }
                }

                // fully qualified
                if (StringHelperClass.IndexOfChar(dotNetTypeCore, '.') > -1 || (LanguageSettings.LanguageOut == SupportedLanguage.CPlusCode && dotNetTypeCore.Contains("::")))
                {
                    // The third scan runs only when the name without outer nesting differs from
                    // the core, ignoring case. Hits rewritten here are not added to typesDone.
                    string typeNameWithoutOuterNesting = TypeComparer_ClassType.GetTypeWithoutOuterNesting(dotNetTypeCore);

                    if (!StringHelperClass.StringEqualsIgnoreCase(typeNameWithoutOuterNesting, dotNetTypeCore))
                    {
                        int index2 = -1;

                        while ((index2 = StringHelperClass.IndexOfSubstring(fileString, typeNameWithoutOuterNesting, index2 + 1, false, true)) > -1)
                        {

                            // GetTypeParamsAtPos is called only when IsTypeAtPos accepts the
                            // position, because && stops at the first false check.
                            if (TypePositionHelper.IsTypeAtPos(fileString, index2, typeNameWithoutOuterNesting, langStr, out bool sameTypeNames) &&
                                GetTypeParamsAtPos(fileString, index2 + typeNameWithoutOuterNesting.Length, paramStrings1, paramStrings2, out int extractStart, out int extractEnd, out string substituteParams))
                            {
                                if (substituteParams.Length > 0)
                                {
                                    if (extractStart > -1 && extractEnd > -1)
                                    {
                                        if (LanguageSettings.LanguageOut == SupportedLanguage.Java)
                                            StringHelperClass.StringBuilderReplace(ref fileString, extractStart, 1 + extractEnd - extractStart, "(Of " + substituteParams + ")");
                                        else
                                            StringHelperClass.StringBuilderReplace(ref fileString, extractStart, 1 + extractEnd - extractStart, "<" + substituteParams + ">");
                                    }
                                    else
                                    {
                                        if (LanguageSettings.LanguageOut == SupportedLanguage.Java)
                                            fileString = fileString.Insert(index2 + typeNameWithoutOuterNesting.Length, "(Of " + substituteParams + ")");
                                        else
                                            fileString = fileString.Insert(index2 + typeNameWithoutOuterNesting.Length, "<" + substituteParams + ">");
                                    }
                                }
                                else if (extractStart > -1 && extractEnd > -1)
                                {
                                    fileString = fileString.Remove(extractStart, 1 + extractEnd - extractStart);
                                }

                                // The name check was made before the parameter list was edited,
                                // so the list changes only where the name is replaced.
                                {
                                    StringHelperClass.StringBuilderReplace(ref fileString, index2, typeNameWithoutOuterNesting.Length, sameTypeNames == false ? javaTypeCore : javaTypeCore.TrimEnd('?'));  // not handling any Spaces or comments, should be safe.
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the comma-separated pieces of a list written as "&lt;...&gt;" or "(Of ...)". It
        /// returns null for an empty string, or for text that does not begin and end with one of
        /// those forms; leading spaces count against the match. Only the inner string is trimmed,
        /// not each piece, so callers trim the entries.
        /// </summary>
        public static string[] GetTypeParameters(string typeString)
        {
            if (typeString.Length == 0)
                return null;

            if (StringHelperClass.StringStartsWith(typeString, '<') && StringHelperClass.StringEndsWith(typeString, '>'))
            {
                // The brackets at both ends are cut off, so "<A, B>" yields "A, B" before the
                // split.
                string typeParamString = typeString.Substring(1, typeString.Length - 2).Trim();
                
                return StringHelperClass.StringSplit(typeParamString, ',');
            }

            if (StringHelperClass.StringStartsWith(typeString, "(Of ") && StringHelperClass.StringEndsWith(typeString, ')'))
            {
                // For "(Of T)", of length 6, this is Substring(4, 6 - 5), which gives "T".
                string typeParamString = typeString.Substring("(Of ".Length, (typeString.Length - (1 + "(Of ".Length))).Trim();

                return StringHelperClass.StringSplit(typeParamString, ',');
            }

            return null;
        }

        /// <summary>
        /// Splits a type string into its core name, the delimited list as written, and the trimmed
        /// parameters. For example, for "Dictionary&lt;K, V&gt;" the core is "Dictionary" and
        /// delimitedParamString is "&lt;K, V&gt;". A '&lt;' anywhere in the string is checked
        /// before "(Of ". When the brackets hold nothing, or no list is found, the whole string is
        /// the core, the delimited string is "", and paramStrings is null.
        /// </summary>
        public static void GetTypeAndParams(string typeString, out string core, out string delimitedParamString, out string[] paramStrings)
        {
            core = delimitedParamString = "";
            paramStrings = null;

            int pos = StringHelperClass.IndexOfChar(typeString, '<');
            if (pos > -1)
            {
                // TrimEnd removes spaces between the name and the bracket, so "List <T>" and
                // "List<T>" give the same core.
                core = typeString.Substring(0, pos).TrimEnd();
                delimitedParamString = typeString.Substring(pos);
                string typeParams = FullTypeTranslationAidClass.ExtractCode(typeString, pos, ExtractionTypes.Angle).Trim();
                if (typeParams.Length > 0)
                {
                    paramStrings = StringHelperClass.StringSplit(typeParams, ',');
                }
                else
                {
                    core = typeString;
                    delimitedParamString = "";
                }
            }
            else
            {
                pos = StringHelperClass.IndexOfSubstring(typeString, "(Of ");
                if (pos > -1)
                {
                    core = typeString.Substring(0, pos).TrimEnd();
                    delimitedParamString = typeString.Substring(pos);
                    string typeParams = FullTypeTranslationAidClass.ExtractCode(typeString, pos, ExtractionTypes.Round).Trim();
                    // The round-bracket content still begins with "Of ", which is cut off before
                    // the split.
                    typeParams = typeParams.Substring("Of ".Length).Trim();

                    if (typeParams.Length > 0)
                    {
                        paramStrings = StringHelperClass.StringSplit(typeParams, ',');
                    }
                    else
                    {
                        core = typeString;
                        delimitedParamString = "";
                    }
                }
                else
                {
                    core = typeString;
                    delimitedParamString = "";
                }
            }

            // Trim all entries of space.
            if (paramStrings != null)
            {
                // Each entry is trimmed so callers can compare parameters with == and need no
                // further cleanup.
                for (int index = 0; index < paramStrings.Length; index++)
                {
                    paramStrings[index] = paramStrings[index].Trim();
                }
            }
        }

        #region["General Parameter Utils"]

        /// <summary>
        ///   Reads the type parameters found at the given position of the candidate text
        ///   and compares them with the given .NET type parameters.  On a match, returns
        ///   the position of the parameter list and a string of Java type parameters which
        ///   should be used in place of the .NET parameters.  Java types will be used in
        ///   place for any types which do not have .NET types which can be extracted.
        /// </summary>
        private static bool GetTypeParamsAtPos(string candidate, int position, string[] dotNetParams, string[] javaParams, out int dotNetStart, out int dotNetEnd, out string extractedParamsString)
        {
            // -1 for both ends means the text has no parameter list. An empty
            // extractedParamsString means nothing is to be written.
            dotNetStart = dotNetEnd = -1;
            extractedParamsString = "";

            string[] candidateParams = null;


            if (position >= candidate.Length || candidate[position] != '<')
            {
                // A "(Of " list may follow the name after whitespace, because of TrimStart. Its
                // '(' is then found by searching from position, and a list with no closing bracket
                // makes the method return false.
                if (position < candidate.Length && StringHelperClass.StringStartsWith(candidate.Substring(position).TrimStart(), "(Of "))
                {
                    dotNetStart = StringHelperClass.IndexOfChar(candidate, '(', position);
                    dotNetEnd = FullTypeTranslationAidClass.Extract(candidate, dotNetStart, ExtractionTypes.Round);

                    if (dotNetEnd > -1)
                    {
                        string typeParamString = FullTypeTranslationAidClass.ExtractCode(candidate, dotNetStart, dotNetEnd).Trim();

                        typeParamString = typeParamString.Substring("Of ".Length).Trim();
                        candidateParams = StringHelperClass.StringSplit(typeParamString, ',');
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // An angle list counts only when '<' is the very next character, with no space before
            // it.
            if (position < candidate.Length && candidate[position] == '<')
            {
                dotNetStart = StringHelperClass.IndexOfChar(candidate, '<', position);
                dotNetEnd = FullTypeTranslationAidClass.ExtractAngle(candidate, dotNetStart);

                if (dotNetEnd > -1)
                {
                    string typeParamString = FullTypeTranslationAidClass.ExtractCode(candidate, dotNetStart, dotNetEnd).Trim();

                    candidateParams = StringHelperClass.StringSplit(typeParamString, ',');
                }
                else
                {
                    return false;
                }
            }

            if (dotNetParams == null && candidateParams != null)
            {
                return false;  // parameterized instance never matches non-parameterized instance.
            }

            if (dotNetParams != null && candidateParams == null)
            {
                return false; // unbound generic never matches parameterized instance.
            }

            // The counts must be equal. Each pair must then be a wildcard, equal text, or keywords
            // of the same language, or the method returns false.
            if (dotNetParams != null && candidateParams != null)
            {
                if (dotNetParams.Length == candidateParams.Length)
                {
                    for (int index = 0; index < dotNetParams.Length; index++)
                    {
                        string dotNetParam = dotNetParams[index].Trim();
                        string candidateParam = candidateParams[index].Trim();

                        // A "?" in the key takes any parameter from the text. When the replacement
                        // also has "?" at that index, the text's own parameter is carried over;
                        // otherwise the replacement's parameter is used. So key "X<?>" with value
                        // "Y<?>" turns "X<int>" into "int", and with value "Y<Z>" into "Z".
                        if (dotNetParam == "?")
                        {
                            // Wildcard
                            if (javaParams != null && index < javaParams.Length)
                            {
                                // ", " is added only after something has already been written, so
                                // a skipped index adds no empty item.
                                if (index > 0 && extractedParamsString.Length > 0)
                                    extractedParamsString += ", ";

                                if (javaParams[index] == "?") // Wildcard
                                    extractedParamsString += candidateParam;
                                else
                                    extractedParamsString += javaParams[index];
                            }
                            continue;
                        }
                        else if (candidateParam == dotNetParam)
                        {
                            if (javaParams != null && index < javaParams.Length)
                            {
                                if (index > 0 && extractedParamsString.Length > 0)
                                    extractedParamsString += ", ";

                                extractedParamsString += javaParams[index];
                            }

                            continue;
                        }

                        // As in GetFullTypeMappings, parameters that differ as text still fit when
                        // both map to the same keyword language other than None.
                        KeyWordLanguage langIn1 = TypeDeclarationComparer.LanguageEnumFromKeyWordLang(candidateParam);
                        KeyWordLanguage langIn2 = TypeDeclarationComparer.LanguageEnumFromKeyWordLang(dotNetParam);

                        if (langIn1 != KeyWordLanguage.None && langIn1 == langIn2)
                        {
                            if (javaParams != null && index < javaParams.Length)
                            {
                                if (index > 0 && extractedParamsString.Length > 0)
                                    extractedParamsString += ", ";

                                extractedParamsString += javaParams[index];
                            }
                            continue;
                        }

                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Parameters of the replacement beyond the key's count are added at the end. For key
            // "A<T>", value "B<T, U>" and text "A<T>", the loop gives "T", the separator is added,
            // and "U" follows, so the result is "T, U".
            if (javaParams != null && (dotNetParams == null || javaParams.Length > dotNetParams.Length))
            {
                if (extractedParamsString.Length > 0)
                    extractedParamsString += ", ";

                // A key without parameters reaches this point only when the text has no list
                // either. All of the replacement's parameters are then written, so value "B<T>"
                // gives "T".
                if (dotNetParams == null)
                {
                    for (int index = 0; index < javaParams.Length; index++)
                    {
                        if (index > 0)
                            extractedParamsString += ", ";

                        extractedParamsString += javaParams[index];
                    }
                }
                else
                {
                    for (int index = dotNetParams.Length; index < javaParams.Length; index++)
                    {
                        // The first extra parameter has no separator in front of it, because one
                        // was already added above whenever earlier text exists.
                        if (index > dotNetParams.Length)
                            extractedParamsString += ", ";

                        extractedParamsString += javaParams[index];
                    }
                }
            }

            // The method also returns true when neither the key nor the text has parameters. In
            // that case extractedParamsString stays "".
            return true;
        }
        #endregion

        #region[ "Old Utils - Use partial class - trans maps"]

        /// <summary>
        /// Returns the parameter list text that follows the type at pos, and its closing index in
        /// posEnd. fileString is not passed by ref, so any character removed here changes only the
        /// local string that posEnd and the result refer to.
        /// </summary>
        private static string SubstituteParamsAtPos(string fileString, string dotNetType, int pos, string substituteParams, out int posEnd)
        {
            if (StringHelperClass.CharAt(fileString, pos + dotNetType.Length) == '<')
            {
                int ltPos = StringHelperClass.IndexOfChar(fileString, '<', pos + dotNetType.Length);
                if (ltPos != (pos + dotNetType.Length))
                {
                    fileString = fileString.Remove(ltPos - 1, 1);
                    ltPos--;
                }

                posEnd = FullTypeTranslationAidClass.ExtractAngle(fileString, ltPos);

                return fileString.Substring(ltPos, 1 + posEnd - ltPos);
            }
            else if (StringHelperClass.StringStartsWith(fileString.Substring(pos + dotNetType.Length).TrimStart(), "(Of "))
            {
                int roundPos = StringHelperClass.IndexOfSubstring(fileString, "(Of ", pos + dotNetType.Length);
                if (roundPos != (pos + dotNetType.Length))
                {
                    fileString = fileString.Remove(roundPos - 1, 1);
                    roundPos--;
                }

                posEnd = FullTypeTranslationAidClass.Extract(fileString, roundPos, ExtractionTypes.Round);

                return fileString.Substring(roundPos, 1 + posEnd - roundPos);
            }

            // When no list follows the name, posEnd is -1 and the result is "".
            posEnd = -1;
            return "";
        }

        /// <summary>
        /// Keys from GetFullTypeMappings are used as alternative names. Only when there are none is
        /// typeName itself passed to GetMaps. Results are added to listOut, which is not cleared
        /// first, and a null from GetMaps adds nothing.
        /// </summary>
        public static void MapType(string typeName, string paramList, List<TranslationMap> listOut)
        {
            System.Collections.Generic.List<string> altTypes = GetFullTypeMappings(typeName, paramList);

            if (altTypes.Count > 0)
            {                
                foreach (string altType in altTypes)
                {
                    System.Collections.Generic.List<TranslationMap> maps = TypeMapAidClass.GetMaps(altType, paramList);

                    if (maps != null)
                        listOut.AddRange(maps);
                }
            }
            else
            {
                System.Collections.Generic.List<TranslationMap> maps = TypeMapAidClass.GetMaps(typeName, paramList);
                if (maps != null)
                {
                    listOut.AddRange(maps);
                }
            }
        }

        public static void MapTypes(List<string> typeNames, List<TranslationMap> listOut)
        {
            List<TranslationMap> maps;

            foreach (string fullName in typeNames)
            {
                // Each full name is split into a type and its parameter string, and the two are
                // then handled the same way as in MapType.
                GenerateTypeMappings.SplitFullyQualifiedName(fullName, out string type, out string paramString);

                List<string> altTypes = GetFullTypeMappings(type, paramString);

                if (altTypes.Count > 0)
                {
                    foreach (string altType in altTypes)
                    {
                        maps = TypeMapAidClass.GetMaps(altType, paramString);

                        if (maps != null)
                        {
                            listOut.AddRange(maps);
                        }
                    }

                    // When alternative keys were found, the plain type name is not looked up as
                    // well.
                    continue;
                }

                maps = TypeMapAidClass.GetMaps(type, paramString);

                if (maps != null)
                {
                    listOut.AddRange(maps);
                }
            }
        }

        /// <summary>
        /// Applies the first map that is not a member, is not disabled, has exactly the source
        /// name, and has the same parameter count. It replaces whole-word uses of the name in
        /// fileString, and typeName returns the new name through ref. A null map list changes
        /// nothing.
        /// </summary>
        public static void ApplyTypeMap(ref string fileString, ref string typeName, int paramCount, List<TranslationMap> maps)
        {
            if (maps != null)
            {
                foreach (TranslationMap map in maps)
                {
                    if (!map.IsMember && !map.IsDisabled && map.SourceName == typeName && map.ParameterCount == paramCount)
                    {
                        StringHelperClass.ReplaceWholeWord(ref fileString, typeName, map.TargetName, false, false, true);
                        typeName = map.TargetName;
                        // The loop stops after one replacement, so when several maps fit, only the
                        // first in list order is applied.
                        break;
                    }
                }
            }
        }
        #endregion
    }
