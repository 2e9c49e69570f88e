/*
 * Resolves names found in the code being converted to the fields, methods and types recorded for
 * it, and copies inherited members into a derived class's entries. Field lookups go through
 * VFPItemMethod and method lookups through FindMethodItem: a name is split into qualifier and
 * member, checked against local variables, then against the current class's lists in the member
 * dictionaries, or, when qualified by something else, against a name index filtered by declaring
 * class. Results, including misses, go into six static caches keyed by expression text, so entries
 * from one class would be returned for another unless ClearMemories runs when
 * ConversionListClass's current class changes. InheritMembers walks a parent chain through the
 * CUStore dictionary and copies visible members under the current class key so later lookups find
 * them directly.
 */
using System;
using System.Collections.Generic;

static class TypeStoreMethods
{
    /// <summary>
    /// All six caches are keyed by name text (fieldsOfClass also by class name) and depend on the
    /// class and namespace current when they were filled. This is the only place they are emptied.
    /// </summary>
    internal static void ClearMemories()
    {
        methodLookupCache.Clear();
        fieldLookupCache.Clear();
        classFieldTypes.Clear();
        classMethodNames.Clear();
        classFieldNames.Clear();
        fieldsOfClass.Clear();
    }

    /// <summary>
    /// Reports whether the text holds any of the VB type-declaration keywords as a whole word,
    /// passing whether the input is VB to the word search; AdjustNameToDictionary uses a hit to
    /// leave the text untouched.
    /// </summary>
    static bool DoesContainTypeDeclaration(string text)
    {
        bool isinVBText = GlobalVariables.clanginput == CLanguages.VBCode;
        return HelperMethods.IndexOfWord(text, "Namespace", 0, false, isinVBText) > -1 || HelperMethods.IndexOfWord(text, "Class", 0, false, isinVBText) > -1 ||
            HelperMethods.IndexOfWord(text, "Structure", 0, false, isinVBText) > -1 || HelperMethods.IndexOfWord(text, "Enum", 0, false, isinVBText) > -1 ||
            HelperMethods.IndexOfWord(text, "Interface", 0, false, isinVBText) > -1;
    }

    /// <summary>
    /// Prefixes a bare member name with the owner found for it, so an assignment such as "Character
    /// = Character" inside class EACharacter becomes "EACharacter.Character". Inside a class,
    /// NameIsInThis supplies an optional inner qualifier: with tmp "Inner" the result is
    /// "EACharacter.Inner.Character", with tmp empty "EACharacter.Character". Outside any class a
    /// static import may supply the owner, e.g. tmp "Util" gives "Util.Character"; an empty tmp
    /// leaves the name as it is. Constructor bodies and names that already contain a dot are never
    /// changed.
    /// </summary>
    internal static void AdjustForThis(ref string name, string classname, bool IsInConstructor)
    {
        //for EACharacter Character = Character
        if (IsInConstructor == false && name.IndexOf('.') == -1)//maybe not a very general check but maybe faster
        {
            string tmp;
            if (classname.Length > 0)
            {
                if (ResolveTypeName.NameIsInThis(name, classname, out tmp))
                {
                    if (tmp.Length > 0)
                        name = classname + "." + tmp + "." + name;
                    else
                        name = classname + "." + name;
                }
            }
            else if (ResolveTypeName.NameIsInStaticImport(name, out tmp))
            {
                if (tmp.Length > 0)
                    name = tmp + "." + name;
            }
        }
    }

    /// <summary>
    /// Rewrites each dictionary key to its value as a whole word, with the language checks driven
    /// by the output language. It mirrors AdjustNameToDictionary, which is driven by the input
    /// language and replaces values back with their keys, so the two run in opposite directions
    /// over the same dictionary.
    /// </summary>
    internal static void AdjustNameToDictionary2(ref string FullItem, Dictionary<string, string> dict)
    {
        // An empty dictionary means no renames are defined, so the text is returned unchanged
        // without any keyword scanning.
        if (dict.Count == 0) return;

        int firstSpace;
        if (GlobalVariables.clangoutput == CLanguages.VBCode)
        {
            // In VB output any namespace, class, structure, enum or interface keyword makes the
            // whole line exempt from renaming.
            if (DoesContainTypeDeclaration(FullItem))
                return; //nothing to do
        }
        else
        {
            // Namespace and enum declarations keep their text as written; struct is only looked
            // for in C# output, while class is searched before interface.
            if (GlobalVariables.clangoutput == CLanguages.CSharpCode && HelperMethods.IndexOfWord(FullItem, "namespace", 0, false, true) > -1)
                return; //nothing to do
            if (HelperMethods.IndexOfWord(FullItem, "enum", 0, false, true) > -1)
                return; //nothing to do

            string typeType = "";
            firstSpace = HelperMethods.IndexOfWord(FullItem, "class", 0, false, true);
            if (firstSpace > -1)
                typeType = "class";
            else
            {
                firstSpace = HelperMethods.IndexOfWord(FullItem, "interface", 0, false, true);
                if (firstSpace > -1)
                    typeType = "interface";
                else
                    if (GlobalVariables.clangoutput == CLanguages.CSharpCode)
                {
                    firstSpace = HelperMethods.IndexOfWord(FullItem, "struct", 0, false, true);
                    if (firstSpace > -1)
                        typeType = "struct";
                }
            }
            // For a class, interface or struct declaration only the text after the declared name
            // is rewritten. With "public class Class1 : List(Of Integer)", afterClass points past
            // "class", GetNextName yields "Class1", before becomes "public class Class1" and after
            // " : List(Of Integer)", so the base list is renamed but the declared name is not.
            if (firstSpace > -1)
            {
                //with this, "public class Class1 : List(Of Integer)" will not have a problem
                int afterClass = firstSpace + typeType.Length;
                if (afterClass < FullItem.Length)
                {
                    string aftrclass = HelperMethods.GetNextName(FullItem.Substring(afterClass));
                    if (aftrclass.Length > 0)
                    {
                        int ndxafter = FullItem.IndexOf(aftrclass, afterClass);
                        int ndxafcs = ndxafter + aftrclass.Length;
                        // When the declared name ends the text there is nothing after it to
                        // rename, and the method still returns without touching the line.
                        if (ndxafcs < FullItem.Length)
                        {
                            string before = FullItem.Substring(0, ndxafcs);
                            string after = FullItem.Substring(ndxafcs);

                            foreach (string key in dict.Keys)
                                HelperMethods.ReplaceWords(ref after, key, dict[key], true, false, true);

                            FullItem = before + after;
                        }
                    }
                }
                return;
            }
        }
        //for default values, and class constructor calls
        foreach (string key in dict.Keys)
            HelperMethods.ReplaceWords(ref FullItem, key, dict[key], true, false, true);
    }

    /// <summary>
    /// Inverse of AdjustNameToDictionary2: replaces each dictionary value with its key, and decides
    /// which declarations to exempt from the input language rather than the output language.
    /// </summary>
    internal static void AdjustNameToDictionary(ref string FullItem, Dictionary<string, string> dict)
    {
        if (dict.Count == 0) return;

        int firstSpace;
        if (GlobalVariables.clanginput == CLanguages.VBCode)
        {
            if (DoesContainTypeDeclaration(FullItem))
                return; //nothing to do
        }
        else
        {
            if (GlobalVariables.clanginput == CLanguages.CSharpCode && HelperMethods.IndexOfWord(FullItem, "namespace", 0, false, true) > -1)
                return; //nothing to do
            if (HelperMethods.IndexOfWord(FullItem, "enum", 0, false, true) > -1)
                return; //nothing to do

            string typeType = "";
            firstSpace = HelperMethods.IndexOfWord(FullItem, "class", 0, false, true);
            if (firstSpace > -1)
                typeType = "class";
            else
            {
                firstSpace = HelperMethods.IndexOfWord(FullItem, "interface", 0, false, true);
                if (firstSpace > -1)
                    typeType = "interface";
                else
                    if (GlobalVariables.clanginput == CLanguages.CSharpCode)
                {
                    firstSpace = HelperMethods.IndexOfWord(FullItem, "struct", 0, false, true);
                    if (firstSpace > -1)
                        typeType = "struct";
                }
            }
            // Same split as in AdjustNameToDictionary2: the declared type name is kept and only
            // the text after it, such as a base or interface list, has values mapped back to keys.
            if (firstSpace > -1)
            {
                //with this, "public class Class1 : List(Of Integer)" will not have a problem
                int afterClass = firstSpace + typeType.Length;
                if (afterClass < FullItem.Length)
                {
                    string aftrclass = HelperMethods.GetNextName(FullItem.Substring(afterClass));
                    if (aftrclass.Length > 0)
                    {
                        int ndxafter = FullItem.IndexOf(aftrclass, afterClass);
                        int ndxafcs = ndxafter + aftrclass.Length;
                        if (ndxafcs < FullItem.Length)
                        {
                            string before = FullItem.Substring(0, ndxafcs);
                            string after = FullItem.Substring(ndxafcs);

                            foreach (string key in dict.Keys)
                                HelperMethods.ReplaceWords(ref after, dict[key], key, true, false, true);

                            FullItem = before + after;
                        }
                    }
                }
                return;
            }
        }
        //for default values, and class constructor calls
        foreach (string key in dict.Keys)
            HelperMethods.ReplaceWords(ref FullItem, dict[key], key, true, false, true);
    }

    /// <summary>
    /// Finds the stored compilation-unit data for a type name: an exact key wins; otherwise the
    /// candidates are the keys bucketed under the name's two-letter code, and the first one that
    /// TypeNameMatch accepts against the current namespace and using lists is returned. Returns
    /// null when neither step finds one.
    /// </summary>
    internal static CUStore findCUStore(string typeName, Dictionary<string, CUStore> cust, Dictionary<string, List<string>> primitiveMatch)
    {
        if (cust.ContainsKey(typeName))
            return cust[typeName];

        string twolettersclass = HelperMethods.GetTwoLetterCSName(typeName);
        if (primitiveMatch.ContainsKey(twolettersclass))
        {
            foreach (string cls in primitiveMatch[twolettersclass])
            {
                if (TypeMatching.TypeNameMatch(typeName, cls, ConversionListClass.CurrentNamespace, ResolveTypeName.UsingStrings))
                    return cust[cls];
            }
        }
        return null;  //else not found
    }

    /// <summary>
    /// Convenience overload for callers that only need to know whether the type is known,
    /// discarding the matched key.
    /// </summary>
    internal static bool IsKnownTypeName(string typeName, Dictionary<string, List<string>> primitiveMatch)
    {
        string nameref;
        return IsKnownTypeName(typeName, primitiveMatch, out nameref);
    }

    /// <summary>
    /// Unlike findCUStore there is no exact-key check; only the two-letter bucket is searched, and
    /// nameref receives the first candidate key that TypeNameMatch accepts, or stays empty on
    /// failure.
    /// </summary>
    internal static bool IsKnownTypeName(string typeName, Dictionary<string, List<string>> primitiveMatch, out string nameref)
    {
        nameref = "";
        string twolettersclass = HelperMethods.GetTwoLetterCSName(typeName);
        if (primitiveMatch.ContainsKey(twolettersclass))
        {
            foreach (string cls in primitiveMatch[twolettersclass])
            {
                if (TypeMatching.TypeNameMatch(typeName, cls, ConversionListClass.CurrentNamespace, ResolveTypeName.UsingStrings))
                {
                    nameref = cls;
                    return true;
                }
            }
        }
        return false;  //else not found
    }

    /// <summary>
    /// Walks up the recorded parent chain one level per call. A type is not treated as its own
    /// ancestor, and the direct parent matches on either its short or full name, so "Animal" or
    /// "Zoo.Animal" both count for a Dog whose parent is Zoo.Animal.
    /// </summary>
    internal static bool InHierarchy(string typeName, string ancestorName, Dictionary<string, CUStore> cust, Dictionary<string, List<string>> primitiveMatch)
    {
        if (typeName == ancestorName)
            return false;
        CUStore item = findCUStore(typeName, cust, primitiveMatch);
        if (item != null && item.parentClasData != null)
        {
            if (item.parentClasData.parentclass == ancestorName || item.parentClasData.parentFullName == ancestorName)
                return true;
            // A type recorded as its own parent stops the recursion here instead of recursing
            // forever.
            if (item.parentClasData.parentFullName != typeName)
                return InHierarchy(item.parentClasData.parentFullName, ancestorName, cust, primitiveMatch);
        }
        return false;
    }

    /// <summary>
    /// Returns the full parent name recorded for the type, or an empty string when the type is
    /// unknown or has no parent data.
    /// </summary>
    internal static string getParentClassName(string typeName, Dictionary<string, CUStore> cust, Dictionary<string, List<string>> primitiveMatch)
    {
        CUStore item = findCUStore(typeName, cust, primitiveMatch);
        if (item != null && item.parentClasData != null)
            return item.parentClasData.parentFullName;
        return "";
    }

    /// <summary>
    /// The type of a qualifier is taken first from a field of that name and, failing that, from a
    /// method's return type; an empty result means neither is known. QualifierIsCurrentClass and
    /// the qualified lookups rely on this to decide which class a member access targets.
    /// </summary>
    internal static string GetTypeNameOfQualifier(string qualifier)
    {
        string typeName = TypeStore.GetFieldTypeName(qualifier);
        if (typeName.Length > 0)
            return typeName;
        typeName = TypeStore.GetMethodReturnTypeName(qualifier);
        if (typeName.Length > 0)
            return typeName;
        return "";
    }

    /// <summary>
    /// Tries the field lookup before the method lookup, so a field and a method with the same text
    /// resolve to the field; both outputs are empty on failure.
    /// </summary>
    internal static bool GetTypeAndGenericArgs(string name, out string typenamestr, out string genericArgs)
    {
        if (TypeStore.GetTypeAndGenericsFromFieldName(name, out typenamestr, out genericArgs))
            return true;
        if (TypeStore.GetTypeAndGenericsFromMethodName(name, out typenamestr, out genericArgs))
            return true;
        typenamestr = "";
        genericArgs = "";
        return false;
    }

    /// <summary>
    /// Linear search of a local-variable list; the first entry with the name wins, compared
    /// case-insensitively only for VB output. Text that is not a plain name returns empty without
    /// searching.
    /// </summary>
    internal static string GetTypeNameFromList(string fieldName, List<utilFields> varsAL)
    {
        if (varsAL.Count > 0 && ExpressionHelpers.IsAName(fieldName))
        {
            bool ignoreCase = GlobalVariables.clangoutput == CLanguages.VBCode;
            for (int ndx = 0; ndx < varsAL.Count; ndx++)
            {
                if (ignoreCase ? HelperMethods.typeNameMatchIgnoreCase(varsAL[ndx].name, fieldName) : varsAL[ndx].name == fieldName)
                    return varsAL[ndx].Data.typeStr;
            }
        }
        return "";
    }

    /// <summary>
    /// Type of a field declared under the current class key, cached by field name alone. A miss is
    /// cached as an empty string, so later calls for the same name return immediately without
    /// scanning again.
    /// </summary>
    internal static string GetClassFieldTypeName(string fieldName, Dictionary<string, List<utilFields>> varsDict)
    {
        if (classFieldTypes.ContainsKey(fieldName))
            return classFieldTypes[fieldName];

        if (varsDict.Count > 0 && ExpressionHelpers.IsAName(fieldName))
        {
            string clsKey = ConversionListClass.KeyForClass;
            if (varsDict.ContainsKey(clsKey))
            {
                List<utilFields> varlst = varsDict[clsKey];
                bool ignoreCase = GlobalVariables.clangoutput == CLanguages.VBCode;
                for (int ndx = 0; ndx < varlst.Count; ndx++)
                {
                    if (ignoreCase ? HelperMethods.typeNameMatchIgnoreCase(varlst[ndx].name, fieldName) : varlst[ndx].name == fieldName)
                    {
                        classFieldTypes.Add(fieldName, varlst[ndx].Data.typeStr);
                        return varlst[ndx].Data.typeStr;
                    }
                }
            }
        }
        classFieldTypes.Add(fieldName, "");
        return "";
    }

    /// <summary>
    /// True when the full field resolution of VFPItemMethod succeeds, so locals, the current class
    /// and qualified index lookups all count, and the result is cached the same way.
    /// </summary>
    internal static bool FieldExists(string fieldName, List<utilFields> varsAL, Dictionary<string, List<utilFields>> varsDict, NameIndex<utilFields> fieldIndex)
    {
        return VFPItemMethod(fieldName, varsAL, varsDict, fieldIndex) != null;
    }

    /// <summary>
    /// Membership test over a local-variable list only, with the same VB case rule as
    /// GetTypeNameFromList.
    /// </summary>
    internal static bool IsInFieldList(string fieldName, List<utilFields> varsAL)
    {
        if (varsAL.Count > 0 && ExpressionHelpers.IsAName(fieldName))
        {
            bool ignoreCase = GlobalVariables.clangoutput == CLanguages.VBCode;
            for (int ndx = 0; ndx < varsAL.Count; ndx++)
            {
                if (ignoreCase ? HelperMethods.typeNameMatchIgnoreCase(varsAL[ndx].name, fieldName) : varsAL[ndx].name == fieldName)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when FindMethodItem resolves the name, which includes argument-count checking and the
    /// caching done there.
    /// </summary>
    internal static bool MethodExists(string methodName, Dictionary<string, List<utilMethods>> methodsDict, NameIndex<utilMethods> methodIndex)
    {
        return FindMethodItem(methodName, methodsDict, methodIndex) != null;
    }

    /// <summary>
    /// Checks only the current class key; the result, true or false, is cached by method name.
    /// </summary>
    internal static bool IsClassMethod(string methodName, Dictionary<string, List<utilMethods>> methodsDict)
    {
        if (classMethodNames.ContainsKey(methodName))
            return classMethodNames[methodName];

        if (methodsDict.Count > 0 && ExpressionHelpers.IsAName(methodName))
        {
            string clsKey = ConversionListClass.KeyForClass;
            if (methodsDict.ContainsKey(clsKey))
            {
                List<utilMethods> methlst = methodsDict[clsKey];
                bool ignoreCase = GlobalVariables.clangoutput == CLanguages.VBCode;
                for (int ndx = 0; ndx < methlst.Count; ndx++)
                {
                    // An entry whose name equals its class name is a constructor and is skipped,
                    // so calling IsClassMethod with the class's own name returns false.
                    if (methlst[ndx].name == methlst[ndx].className)
                        continue; //constructors don't count

                    if (ignoreCase ? HelperMethods.typeNameMatchIgnoreCase(methlst[ndx].name, methodName) : methlst[ndx].name == methodName)
                    {
                        classMethodNames.Add(methodName, true);
                        return true;
                    }
                }
            }
        }
        classMethodNames.Add(methodName, false);
        return false;
    }

    /// <summary>
    /// Variant that also reports whether the field is static; it reads and writes no cache, so it
    /// always scans the current class list.
    /// </summary>
    internal static bool IsClassField(string fieldName, out bool isStatic, Dictionary<string, List<utilFields>> varsDict)
    {
        isStatic = false;
        if (varsDict.Count > 0 && ExpressionHelpers.IsAName(fieldName))
        {
            string clsKey = ConversionListClass.KeyForClass;
            if (varsDict.ContainsKey(clsKey))
            {
                List<utilFields> varlst = varsDict[clsKey];
                bool ignoreCase = GlobalVariables.clangoutput == CLanguages.VBCode;
                for (int ndx = 0; ndx < varlst.Count; ndx++)
                {
                    if (ignoreCase ? HelperMethods.typeNameMatchIgnoreCase(varlst[ndx].name, fieldName) : varlst[ndx].name == fieldName)
                    {
                        isStatic = varlst[ndx].isStatic;
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Cached variant of the class-field test; like IsClassMethod it stores misses as false so a
    /// repeated miss costs one dictionary lookup.
    /// </summary>
    internal static bool IsClassField(string fieldName, Dictionary<string, List<utilFields>> varsDict)
    {
        if (classFieldNames.ContainsKey(fieldName))
            return classFieldNames[fieldName];

        if (varsDict.Count > 0 && ExpressionHelpers.IsAName(fieldName))
        {
            string clsKey = ConversionListClass.KeyForClass;
            if (varsDict.ContainsKey(clsKey))
            {
                List<utilFields> varlst = varsDict[clsKey];
                bool ignoreCase = GlobalVariables.clangoutput == CLanguages.VBCode;
                for (int ndx = 0; ndx < varlst.Count; ndx++)
                {
                    if (ignoreCase ? HelperMethods.typeNameMatchIgnoreCase(varlst[ndx].name, fieldName) : varlst[ndx].name == fieldName)
                    {
                        classFieldNames.Add(fieldName, true);
                        return true;
                    }
                }
            }
        }
        classFieldNames.Add(fieldName, false);
        return false;
    }

    /// <summary>
    /// Tests whether a non-private field of that name is declared in a given class, not the current
    /// one, so the cache key pairs both names, e.g. "Point|X".
    /// </summary>
    internal static bool IsFieldOfClass(string fieldName, string className, Dictionary<string, List<utilFields>> varsDict)
    {
        // The cache key combines className and the field name.
        string cacheKey = className + "|" + fieldName;
        if (fieldsOfClass.ContainsKey(cacheKey))
            return fieldsOfClass[cacheKey];

        if (varsDict.Count > 0 && ExpressionHelpers.IsAName(fieldName))
        {
            List<utilFields> varlst = null;
            // An exact class key is used when present; otherwise the first dictionary key that
            // TypeNameMatch accepts is used, with KeyForClass passed as the namespace argument.
            if (varsDict.ContainsKey(className))
            {
                varlst = varsDict[className];
            }
            else
            {
                foreach (string key in varsDict.Keys)
                {
                    if (TypeMatching.TypeNameMatch(className, key, ConversionListClass.KeyForClass, ResolveTypeName.UsingStrings))
                    {
                        varlst = varsDict[key];
                        break;
                    }
                }
            }
            if (varlst != null)
            {
                // With ignoreCase fixed to false the field name must match exactly, whatever the
                // language.
                bool ignoreCase = false;
                foreach (utilFields item in varlst)
                {
                    // Private fields are invisible from another class, so they never make this
                    // test true.
                    if (item.isPrivate)
                        continue;

                    if (ignoreCase ? HelperMethods.typeNameMatchIgnoreCase(item.name, fieldName) : item.name == fieldName)
                    {
                        fieldsOfClass.Add(cacheKey, true);
                        return true;
                    }
                }
            }
        }
        fieldsOfClass.Add(cacheKey, false);
        return false;
    }

    /// <summary>
    /// Returns one generic argument of the type of a field or method result, e.g. with generic text
    /// "&lt;K, V&gt;" and argIndex 1 the braces are stripped to "K, V", split on commas and "V" is
    /// returned. Fields are tried before methods. Text in neither "&lt;...&gt;" nor "(Of ...)"
    /// form, or an index past the last argument, yields an empty string.
    /// </summary>
    internal static string GetGenericArgument(string name, List<utilFields> varsAL, Dictionary<string, List<utilFields>> varsDict, NameIndex<utilFields> fieldIndex, Dictionary<string, List<utilMethods>> methodsDict, NameIndex<utilMethods> methodIndex, int argIndex)
    {
        if (name.Length == 0)
            return "";

        string typenamestr, genericArgs, typenamestrWithArrayInfo;
        if (GetTypeInfoFromFieldName(name, out typenamestr, out genericArgs, out typenamestrWithArrayInfo, varsAL, varsDict, fieldIndex) ||
            GetTypeInfoFromMethodName(name, out typenamestr, out genericArgs, out typenamestrWithArrayInfo, methodsDict, methodIndex))
        {
            if (genericArgs.StartsWith("<", StringComparison.Ordinal) && genericArgs.EndsWith(">", StringComparison.Ordinal))
                genericArgs = genericArgs.Substring(1, genericArgs.Length - 2).Trim();
            else if (genericArgs.StartsWith("(Of ", StringComparison.Ordinal) && genericArgs.EndsWith(")", StringComparison.Ordinal))
                genericArgs = genericArgs.Substring("(Of ".Length, genericArgs.Length - "(Of ".Length - 1);
            else
                return "";

            string[] args = HelperMethods.SplitOnChar(genericArgs, ',');
            if (argIndex < args.Length)
            {
                // C++ input strips trailing handle and pointer marks, so "Foo^" or "Foo *" come
                // back as "Foo".
                if (GlobalVariables.clanginput == CLanguages.CPlusCode)
                    return args[argIndex].Trim().TrimEnd('^', '*', ' ');
                return args[argIndex].Trim();
            }
            return "";
        }
        return "";
    }

    /// <summary>
    /// Returns the generic-argument text recorded for a resolved field, or empty when the field is
    /// not found.
    /// </summary>
    internal static string GetGenericArgsFromFieldName(string fieldName, List<utilFields> varsAL, Dictionary<string, List<utilFields>> varsDict, NameIndex<utilFields> fieldIndex)
    {
        utilFields fname = VFPItemMethod(fieldName, varsAL, varsDict, fieldIndex);
        if (fname != null)
            return fname.Data.genericArgs;
        return "";
    }

    /// <summary>
    /// Method counterpart of GetTypeInfoFromFieldName: a method with no recorded return data counts
    /// as not found, and all three outputs are then empty.
    /// </summary>
    internal static bool GetTypeInfoFromMethodName(string methodName, out string typenamestr, out string genericArgs, out string typenamestrWithArrayInfo, Dictionary<string, List<utilMethods>> methodsDict, NameIndex<utilMethods> methodIndex)
    {
        utilMethods method = FindMethodItem(methodName, methodsDict, methodIndex);
        if (method != null && method.ReturnData != null)
        {
            typenamestr = method.ReturnData.typeStr;
            genericArgs = method.ReturnData.genericArgs;
            typenamestrWithArrayInfo = method.ReturnData.typeStrWithArrayInfo;
            return true;
        }
        typenamestr = "";
        genericArgs = "";
        typenamestrWithArrayInfo = "";
        return false;
    }

    internal static bool GetTypeInfoFromFieldName(string FieldName, out string typenamestr, out string genericArgs, out string typenamestrWithArrayInfo, List<utilFields> varsAL, Dictionary<string, List<utilFields>> varsDict, NameIndex<utilFields> fieldIndex)
    {
        utilFields fname = VFPItemMethod(FieldName, varsAL, varsDict, fieldIndex);
        if (fname != null)
        {
            typenamestr = fname.Data.typeStr;
            genericArgs = fname.Data.genericArgs;
            typenamestrWithArrayInfo = fname.Data.typeStrWithArrayInfo;
            return true;
        }
        typenamestr = "";
        genericArgs = "";
        typenamestrWithArrayInfo = "";
        return false;
    }

    /// <summary>
    /// Resolves against class members only: the null local list and null index mean locals are
    /// skipped and names qualified by another type cannot match.
    /// </summary>
    internal static bool GetTypeInfoFromClassFields(string FieldName, out string typenamestr, out string genericArgs, out string typenamestrWithArrayInfo, Dictionary<string, List<utilFields>> varsDict)
    {
        utilFields fname = VFPItemMethod(FieldName, null, varsDict, null);
        if (fname != null)
        {
            typenamestr = fname.Data.typeStr;
            genericArgs = fname.Data.genericArgs;
            typenamestrWithArrayInfo = fname.Data.typeStrWithArrayInfo;
            return true;
        }
        typenamestr = "";
        genericArgs = "";
        typenamestrWithArrayInfo = "";
        return false;
    }

    /// <summary>
    /// Same resolution as GetTypeInfoFromFieldName but without the array-qualified type text.
    /// </summary>
    internal static bool GetTypeAndGenericsFromFieldName(string FieldName, out string typenamestr, out string genericArgs, List<utilFields> varsAL, Dictionary<string, List<utilFields>> varsDict, NameIndex<utilFields> fieldIndex)
    {
        utilFields fname = VFPItemMethod(FieldName, varsAL, varsDict, fieldIndex);
        if (fname != null)
        {
            typenamestr = fname.Data.typeStr;
            genericArgs = fname.Data.genericArgs;
            return true;
        }
        typenamestr = "";
        genericArgs = "";
        return false;
    }

    /// <summary>
    /// Same resolution as GetTypeInfoFromMethodName but without the array-qualified type text.
    /// </summary>
    internal static bool GetTypeAndGenericsFromMethodName(string methodName, out string typenamestr, out string genericArgs, Dictionary<string, List<utilMethods>> methodsDict, NameIndex<utilMethods> methodIndex)
    {
        utilMethods method = FindMethodItem(methodName, methodsDict, methodIndex);
        if (method != null && method.ReturnData != null)
        {
            typenamestr = method.ReturnData.typeStr;
            genericArgs = method.ReturnData.genericArgs;
            return true;
        }
        typenamestr = "";
        genericArgs = "";
        return false;
    }

    /// <summary>
    /// Resolves the type an expression ending in a method or property call produces. Java input
    /// first has its access form normalized; an indexed call, ending in ']' or, in VB output, ')',
    /// or a normalized Java access may be typed through GetIndexedTypeName. A return type that is
    /// one of the owner's generic parameters is replaced by the owner's actual argument.
    /// </summary>
    internal static string GetTypeNameFromMethodName(string methodName, Dictionary<string, List<utilMethods>> methodsDict, NameIndex<utilMethods> methodIndex)
    {
        bool javaAccess;
        if (GlobalVariables.clanginput == CLanguages.JavaCode)
            javaAccess = ExpressionHelpers.NormalizeJavaAccess(ref methodName);
        else
            javaAccess = false;

        utilMethods method = FindMethodItem(methodName, methodsDict, methodIndex);
        if (method != null && method.ReturnData != null && method.ReturnData.typeStr.Length > 0)
        {
            // In VB output array and indexer access share round brackets with calls, so a closing
            // ')' also counts as indexing there.
            bool isIndexed = methodName.EndsWith("]", StringComparison.Ordinal) ||
                (GlobalVariables.clangoutput == CLanguages.VBCode && methodName.EndsWith(")", StringComparison.Ordinal));
            if (javaAccess || isIndexed)
            {
                string indexedType = GetIndexedTypeName(method.ReturnData, methodName, isIndexed);
                if (indexedType.Length > 0)
                    return indexedType;
            }
            // For a return type recorded as generic parameter N, the text before the last dot is
            // the owner, e.g. "items.get" with items declared List<Foo> and index 0 gives "Foo".
            // If the owner's argument cannot be found the result is empty rather than the
            // parameter name.
            if (method.ReturnData.genericArgIndex > -1 && methodName.IndexOf('.') > -1)
            {
                int ndxDot = methodName.LastIndexOf('.');
                string owner = methodName.Substring(0, ndxDot);
                string genericArg = TypeStore.GetGenericArgument(owner, method.ReturnData.genericArgIndex);
                if (genericArg.Length > 0)
                    return genericArg;
                return "";
            }
            return method.ReturnData.typeStr;
        }
        return "";
    }

    /// <summary>
    /// Field counterpart of GetTypeNameFromMethodName, with the same Java normalization, indexing
    /// rule and generic-argument substitution through the owner before the last dot.
    /// </summary>
    internal static string GetTypeNameFromFieldName(string fieldName, List<utilFields> varsAL, Dictionary<string, List<utilFields>> varsDict, NameIndex<utilFields> fieldIndex)
    {
        bool javaAccess;
        if (GlobalVariables.clanginput == CLanguages.JavaCode)
            javaAccess = ExpressionHelpers.NormalizeJavaAccess(ref fieldName);
        else
            javaAccess = false;

        utilFields fname = VFPItemMethod(fieldName, varsAL, varsDict, fieldIndex);
        if (fname != null)
        {
            bool isIndexed = fieldName.EndsWith("]", StringComparison.Ordinal) ||
                (GlobalVariables.clangoutput == CLanguages.VBCode && fieldName.EndsWith(")", StringComparison.Ordinal));
            if (javaAccess || isIndexed)
            {
                string indexedType = GetIndexedTypeName(fname.Data, fieldName, isIndexed);
                if (indexedType.Length > 0)
                    return indexedType;
            }
            if (fname.Data.genericArgIndex > -1 && fieldName.IndexOf('.') > -1)
            {
                int ndxDot = fieldName.LastIndexOf('.');
                string owner = fieldName.Substring(0, ndxDot);
                string genericArg = TypeStore.GetGenericArgument(owner, fname.Data.genericArgIndex);
                if (genericArg.Length > 0)
                    return genericArg;
                return "";
            }
            return fname.Data.typeStr;
        }
        return "";
    }

    /// <summary>
    /// Chooses the element type for an indexed or invoked expression. Types whose indexing yields
    /// the same type return their own type; delegates return their return type with any generic
    /// part cut, so "List&lt;int&gt;" becomes "List"; otherwise the bracket contents are counted
    /// and the first indexer with that many parameters is used, e.g. "m[1, 2]" picks a
    /// two-parameter indexer. An empty string means none applied.
    /// </summary>
    private static string GetIndexedTypeName(variablesData data, string expression, bool isIndexed)
    {
        if (data.isIndexedSameType)
            return data.typeStr;

        if (data.isDelegateType && data.genericArgs.Length > 0)
        {
            string returnType = ExpressionHelpers.GetDelegateReturnType(data.genericArgs);
            if (returnType.Length > 0)
            {
                int ndx = returnType.IndexOf('<');
                if (ndx > -1)
                    return returnType.Substring(0, ndx).Trim();
                return returnType;
            }
        }
        else if (isIndexed && data.hasIndexer)
        {
            string indexArgs;
            if (expression.EndsWith("]", StringComparison.Ordinal))
            {
                int ndxOpen = HelperMethods.FindOpeningBracket(expression, expression.Length - 1, BracketType.Square);
                indexArgs = HelperMethods.GetBracketContents(expression, ndxOpen, BracketType.Square).Trim();
            }
            else
            {
                int ndxOpen = HelperMethods.FindOpeningBracket(expression, expression.Length - 1, BracketType.Round);
                indexArgs = HelperMethods.GetBracketContents(expression, ndxOpen, BracketType.Round).Trim();
            }
            if (indexArgs.Length > 0)
            {
                string[] args = HelperMethods.SplitOnChar(indexArgs, ',');
                foreach (IndexerData indexer in data.indexers)
                {
                    if (indexer.paramCount == args.Length)
                        return indexer.returnType;
                }
            }
        }
        return "";
    }

    /// <summary>
    /// Decides whether a member reference targets the current class: unqualified names, the this
    /// keyword, the full class name, its last segment, or a qualifier whose field or return type is
    /// the class. With no class members recorded it is always false. resolvedQualifier is filled
    /// when the qualifier's type was looked up, so callers can reuse it instead of resolving again.
    /// </summary>
    private static bool QualifierIsCurrentClass(bool isQualified, string qualifier, string classname, bool hasClassMembers, ref string resolvedQualifier)
    {
        if (hasClassMembers)
        {
            if (!isQualified)
                return true;
            if (qualifier == JavaNames.ThisKeyword)
                return true;
            if (qualifier == classname)
                return true;
            int ndxDot = classname.LastIndexOf('.');
            if (ndxDot > -1 && qualifier == classname.Substring(ndxDot + 1))
                return true;
            resolvedQualifier = GetTypeNameOfQualifier(qualifier);
            if (resolvedQualifier.Length == 0)
                return false;
            if (resolvedQualifier == classname)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Resolves a method reference, including any qualifier and argument list, to its recorded
    /// entry. Results, including null for a miss, are cached under the full text, so the same text
    /// with different arguments is resolved separately.
    /// </summary>
    internal static utilMethods FindMethodItem(string methodName, Dictionary<string, List<utilMethods>> methodsDict, NameIndex<utilMethods> methodIndex)
    {
        if (methodLookupCache.ContainsKey(methodName))
            return methodLookupCache[methodName];

        string name, qualifier;
        bool isQualified;
        HelperMethods.GetNameBeforeAfter(methodName, out name, out qualifier, out isQualified);
        if (name.Length == 0)
            return null;
        bool ignoreCase = false;
        bool allowInstanceInFunction = false;
        bool matchGetters = true;
        string classname = ConversionListClass.CurrentClassName;
        string resolvedQualifier = null;

        // Current-class path: methods under the class key and the class-function key are merged,
        // class entries first, so class members win over function-level ones with the same name.
        if (QualifierIsCurrentClass(isQualified, qualifier, classname, methodsDict != null && methodsDict.Count > 0, ref resolvedQualifier))
        {
            bool staticOnly = false;
            string clsKey = ConversionListClass.KeyForClass;
            List<utilMethods> methlstCls = new List<utilMethods>();
            if (methodsDict.ContainsKey(clsKey))
            {
                methlstCls.AddRange(methodsDict[clsKey]);
            }
            string clsFuncKey = ConversionListClass.KeyForClassFunction;
            if (clsFuncKey.Length > 0)
            {
                clsKey = clsFuncKey;
                if (methodsDict.ContainsKey(clsKey))
                {
                    // When only function-level methods exist, only static ones are accepted, since
                    // allowInstanceInFunction is false.
                    if (!allowInstanceInFunction && methlstCls.Count == 0)
                        staticOnly = true;
                    methlstCls.AddRange(methodsDict[clsKey]);
                }
            }
            for (int ndx = 0; ndx < methlstCls.Count; ndx++)
            {
                utilMethods method = methlstCls[ndx];
                // A name also matches a property called as the getter prefix plus its name, and
                // "getItem" matches a property named this, the indexer.
                bool match = (ignoreCase && HelperMethods.typeNameMatchIgnoreCase(method.name, name)) ||
                    (!ignoreCase && method.name == name) ||
                    (matchGetters && method.isProperty && JavaNames.GetterPrefix + method.name == name) ||
                    (matchGetters && method.isProperty && name == "getItem" && method.name == "this");
                if (!match)
                    continue;
                if (staticOnly && !method.isStatic)
                    continue;
                // Overloads are filtered by comparing the call's arguments with the parameter
                // signature, so the first overload that fits is returned.
                if (MethodCallChecker.ArgumentsMismatch(methodName, name, method.isProperty, method.parameterSignature, method.parameters, false))
                    continue;

                // A static method is accepted here only when the reference is unqualified or
                // qualified by the full current class name; instance methods are accepted under
                // any current-class qualifier.
                if (!method.isStatic || qualifier.Length == 0 || qualifier == classname)
                {
                    methodLookupCache.Add(methodName, method);
                    return method;
                }
            }
        }
        else if (isQualified && methodIndex != null && methodIndex.Count > 0)
        {
            // Qualified path through the name index: candidates are gathered for the name, for the
            // property name behind a getter prefix, and for the indexer when that property name is
            // Item.
            List<utilMethods> methlst = new List<utilMethods>();
            List<utilMethods> found = methodIndex.Find(name);
            if (found != null)
                methlst.AddRange(found);
            if (matchGetters && name.StartsWith(JavaNames.GetterPrefix))
            {
                string propertyName = name.Substring(JavaNames.GetterPrefix.Length);
                found = methodIndex.Find(propertyName);
                if (found != null)
                    methlst.AddRange(found);
                if (propertyName == "Item")
                {
                    found = methodIndex.Find(JavaNames.ThisKeyword);
                    if (found != null)
                        methlst.AddRange(found);
                }
            }

            foreach (utilMethods method in methlst)
            {
                bool match = (ignoreCase && HelperMethods.typeNameMatchIgnoreCase(method.name, name)) ||
                    (!ignoreCase && method.name == name) ||
                    (matchGetters && method.isProperty && JavaNames.GetterPrefix + method.name == name) ||
                    (matchGetters && method.isProperty && name == "getItem" && method.name == "this");
                if (!match)
                    continue;
                if (MethodCallChecker.ArgumentsMismatch(methodName, name, method.isProperty, method.parameterSignature, method.parameters, false))
                    continue;

                // Static members match when the qualifier itself names the declaring class;
                // instance members match when the qualifier's resolved field or return type does,
                // and that resolution is computed at most once per call.
                if (method.isStatic && TypeMatching.TypeNameMatch(qualifier, method.fullClassName, ConversionListClass.CurrentNamespace, ResolveTypeName.UsingStrings))
                {
                    methodLookupCache.Add(methodName, method);
                    return method;
                }
                if (!method.isStatic || ignoreCase)
                {
                    if (resolvedQualifier == null)
                        resolvedQualifier = GetTypeNameOfQualifier(qualifier);
                    if (resolvedQualifier.Length > 0 && TypeMatching.TypeNameMatch(resolvedQualifier, method.fullClassName, ConversionListClass.CurrentNamespace, ResolveTypeName.UsingStrings))
                    {
                        methodLookupCache.Add(methodName, method);
                        return method;
                    }
                }
            }
        }
        methodLookupCache.Add(methodName, null);
        return null;
    }

    /// <summary>
    /// Resolves a field reference to its recorded entry. Locals in varsAL are searched before the
    /// cache because they change from method to method and are never cached; class-level and
    /// qualified results, including null misses, are cached under the full text.
    /// </summary>
    internal static utilFields VFPItemMethod(string fieldName, List<utilFields> varsAL, Dictionary<string, List<utilFields>> varsDict, NameIndex<utilFields> fieldIndex)
    {
        // Outside VB output a trailing ')' means a call, not a field, so it is rejected at once.
        if (fieldName.EndsWith(")", StringComparison.Ordinal) && GlobalVariables.clangoutput != CLanguages.VBCode)
            return null;

        string name, qualifier;
        bool isQualified;
        HelperMethods.GetNameBeforeAfter(fieldName, out name, out qualifier, out isQualified);
        if (name.Length == 0)
            return null;
        bool ignoreCase = false;
        bool allowInstanceInFunction = false;

        // Java "x.argvalue" with exactly one dot is treated as the unqualified name "x.argvalue",
        // so a local recorded under that whole text can match.
        if (GlobalVariables.clanginput == CLanguages.JavaCode && name == "argvalue" && HelperMethods.CountChar(fieldName, '.', false) == 1)
        {
            name = qualifier + ".argvalue";
            qualifier = "";
            isQualified = false;
        }

        if (!isQualified && varsAL != null)
        {
            for (int ndx = 0; ndx < varsAL.Count; ndx++)
            {
                if (ignoreCase ? HelperMethods.typeNameMatchIgnoreCase(varsAL[ndx].name, name) : varsAL[ndx].name == name)
                    return varsAL[ndx];
            }
        }

        if (fieldLookupCache.ContainsKey(fieldName))
            return fieldLookupCache[fieldName];

        string classname = ConversionListClass.CurrentClassName;
        string resolvedQualifier = null;

        // Current-class path mirrors FindMethodItem: class-key fields come before function-key
        // fields, and static-only filtering applies when only function-level fields exist.
        if (QualifierIsCurrentClass(isQualified, qualifier, classname, varsDict != null && varsDict.Count > 0, ref resolvedQualifier))
        {
            bool staticOnly = false;
            string clsKey = ConversionListClass.KeyForClass;
            List<utilFields> varlstCls = new List<utilFields>();
            if (varsDict.ContainsKey(clsKey))
            {
                varlstCls.AddRange(varsDict[clsKey]);
            }
            string clsFuncKey = ConversionListClass.KeyForClassFunction;
            if (clsFuncKey.Length > 0)
            {
                clsKey = clsFuncKey;
                if (varsDict.ContainsKey(clsKey))
                {
                    if (!allowInstanceInFunction && varlstCls.Count == 0)
                        staticOnly = true;
                    varlstCls.AddRange(varsDict[clsKey]);
                }
            }
            for (int ndx = 0; ndx < varlstCls.Count; ndx++)
            {
                utilFields item = varlstCls[ndx];
                bool match = ignoreCase ? HelperMethods.typeNameMatchIgnoreCase(item.name, name) : item.name == name;
                if (!match)
                    continue;
                if (staticOnly && !item.isStatic)
                    continue;

                // Static and constant fields are accepted only unqualified or qualified by the
                // full current class name; instance fields under any current-class qualifier.
                if ((!item.isStatic && !item.isConst) || qualifier.Length == 0 || qualifier == classname)
                {
                    fieldLookupCache.Add(fieldName, item);
                    return item;
                }
            }
        }
        else if (isQualified && fieldIndex != null && fieldIndex.Count > 0)
        {
            List<utilFields> found = fieldIndex.Find(name);
            if (found != null)
            {
                foreach (utilFields item in found)
                {
                    bool match = ignoreCase ? HelperMethods.typeNameMatchIgnoreCase(item.name, name) : item.name == name;
                    if (!match)
                        continue;

                    // Static or constant fields match when the qualifier names their declaring
                    // class; instance fields match when the qualifier's resolved type does.
                    if ((item.isStatic || item.isConst) && TypeMatching.TypeNameMatch(qualifier, item.fullClassName, ConversionListClass.CurrentNamespace, ResolveTypeName.UsingStrings))
                    {
                        fieldLookupCache.Add(fieldName, item);
                        return item;
                    }
                    if ((!item.isStatic && !item.isConst) || ignoreCase)
                    {
                        if (resolvedQualifier == null)
                            resolvedQualifier = GetTypeNameOfQualifier(qualifier);
                        if (resolvedQualifier.Length > 0 && TypeMatching.TypeNameMatch(resolvedQualifier, item.fullClassName, ConversionListClass.CurrentNamespace, ResolveTypeName.UsingStrings))
                        {
                            fieldLookupCache.Add(fieldName, item);
                            return item;
                        }
                    }
                }
            }
        }
        fieldLookupCache.Add(fieldName, null);
        return null;
    }

    /// <summary>
    /// Checks a field first and, only when no field resolves, a method's return data.
    /// </summary>
    internal static bool IsIndexedSameType(string name, List<utilFields> varsAL, Dictionary<string, List<utilFields>> varsDict, NameIndex<utilFields> fieldIndex, Dictionary<string, List<utilMethods>> methodsDict, NameIndex<utilMethods> methodIndex)
    {
        utilFields fname = VFPItemMethod(name, varsAL, varsDict, fieldIndex);
        if (fname != null)
            return fname.Data.isIndexedSameType;

        utilMethods method = FindMethodItem(name, methodsDict, methodIndex);
        return method != null && method.ReturnData != null && method.ReturnData.isIndexedSameType;
    }

    /// <summary>
    /// A name is constant when it resolves to a const field, or when it has the form Enum.Member
    /// for an enum of the current class or a known type. For "Color.Red", FindWord finds "Color."
    /// at 0 and the last dot is at 5, equal to 0 + 5, so it counts; "Color.Red.Value" has its last
    /// dot at 9 and does not.
    /// </summary>
    internal static bool IsConstant(string name, List<utilFields> varsAL, Dictionary<string, List<utilFields>> varsDict, NameIndex<utilFields> fieldIndex, Dictionary<string, List<string>> enumNamesDict, Dictionary<string, string> knownTypes)
    {
        utilFields fname = VFPItemMethod(name, varsAL, varsDict, fieldIndex);
        if (fname != null)
            return fname.isConst;

        if (ExpressionHelpers.IsAName(name))
        {
            bool ignoreCase = false;
            string clsKey = ConversionListClass.KeyForClass;
            if (enumNamesDict.ContainsKey(clsKey))
            {
                List<string> enumNames = enumNamesDict[clsKey];
                for (int ndx = 0; ndx < enumNames.Count; ndx++)
                {
                    int ndxName = HelperMethods.FindWord(name, enumNames[ndx] + ".", 0, false, !ignoreCase);
                    if (ndxName > -1 && name.LastIndexOf('.') == ndxName + enumNames[ndx].Length)
                        return true;
                }
            }
            // Known types are compared by their last name segment, so key "NS.Color" is tried as
            // "Color".
            foreach (string key in knownTypes.Keys)
            {
                string shortName;
                int ndxDot = key.LastIndexOf('.');
                if (ndxDot > -1)
                    shortName = key.Substring(ndxDot + 1);
                else
                    shortName = key;
                int ndxName = HelperMethods.FindWord(name, shortName + ".", 0, false, !ignoreCase);
                if (ndxName > -1 && name.LastIndexOf('.') == ndxName + shortName.Length)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Copies members of every ancestor into the current class's entries. Each pass finds the
    /// parent by full name, or by short name plus TypeNameMatch while skipping structs, copies its
    /// members, and moves to its own parent using that parent's namespace and using lists. The walk
    /// stops when a parent is not found or names itself as parent.
    /// </summary>
    internal static void InheritMembers(string className, string parentFullName, string parentName, Dictionary<string, CUStore> cust, Dictionary<string, List<utilFields>> varsDict, NameIndex<utilFields> fieldIndex, Dictionary<string, List<utilMethods>> methodsDict, NameIndex<utilMethods> methodIndex)
    {
        if (className == parentName)
            return;

        string currentParentName = parentName;
        string currentParentFullName = parentFullName;
        string nameSpace = ConversionListClass.CurrentNamespace;
        string lookupNamespace = nameSpace;
        List<List<string>> usings = ResolveTypeName.UsingStrings;
        CUStore firstParent = null;
        bool goOn = true;
        while (goOn)
        {
            goOn = false;
            CUStore parent = null;
            if (cust.ContainsKey(currentParentFullName))
            {
                parent = cust[currentParentFullName];
                if (firstParent == null)
                    firstParent = parent;
            }
            else
            {
                foreach (string key in cust.Keys)
                {
                    if (cust[key].typeKind != TypeKind.StructType && cust[key].className == currentParentName &&
                        TypeMatching.TypeNameMatch(currentParentFullName, key, lookupNamespace, usings))
                    {
                        parent = cust[key];
                        if (firstParent == null)
                            firstParent = parent;
                        break;
                    }
                }
            }
            if (parent != null)
            {
                CopyInheritedMembers(currentParentFullName, currentParentName, className, nameSpace, varsDict, fieldIndex, methodsDict, methodIndex);
                if (parent.parentClasData != null && parent.parentClasData.parentclass != currentParentName)
                {
                    goOn = true;
                    currentParentName = parent.parentClasData.parentclass;
                    currentParentFullName = parent.parentClasData.parentFullName;
                    lookupNamespace = parent.parentClasData.parentnamespace;
                    usings = parent.parentClasData.parentusings;
                }
            }
        }

        // When the first parent found is an interface, the interfaces it implements are copied
        // too, one level deep.
        if (firstParent != null && firstParent.typeKind == TypeKind.InterfaceType && firstParent.implementsData.Count > 0)
        {
            foreach (ExtendsOrImplementsData itf in firstParent.implementsData)
                CopyInheritedMembers(itf.parentFullName, itf.parentclass, className, nameSpace, varsDict, fieldIndex, methodsDict, methodIndex);
        }
    }

    /// <summary>
    /// Copies one parent's visible members under the current class key, rehomed to the derived
    /// class: with namespace "App" and class "Dog" each copy gets full class name "App.Dog", and
    /// inheritedFrom gains ";" plus the parent name. Types that are not user types are skipped
    /// entirely.
    /// </summary>
    private static void CopyInheritedMembers(string parentFullName, string parentName, string className, string nameSpace, Dictionary<string, List<utilFields>> varsDict, NameIndex<utilFields> fieldIndex, Dictionary<string, List<utilMethods>> methodsDict, NameIndex<utilMethods> methodIndex)
    {
        if (!TypeStore.IsUserType(parentFullName))
            return;

        string clsKey = ConversionListClass.KeyForClass;
        List<utilFields> inheritedFields = new List<utilFields>();
        List<utilFields> explicitFields = new List<utilFields>();
        List<utilFields> parentFields = null;
        if (varsDict.ContainsKey(parentFullName))
        {
            parentFields = varsDict[parentFullName];
        }
        else
        {
            foreach (string key in varsDict.Keys)
            {
                if (TypeMatching.TypeNameMatch(parentFullName, key, nameSpace, ResolveTypeName.UsingStrings))
                {
                    parentFields = varsDict[key];
                    break;
                }
            }
        }
        if (parentFields != null)
        {
            foreach (utilFields item in parentFields)
            {
                // Explicit interface implementations are kept even though not public, while other
                // private fields are dropped.
                if (item.isExplicitImplementation)
                    explicitFields.Add(item);
                else if (!item.isPrivate)
                    inheritedFields.Add(item);
            }
        }

        // Explicit implementations are added to the class list but not to the field index, so
        // qualified lookups through the index cannot reach them.
        foreach (utilFields item in explicitFields)
        {
            utilFields copy = item.Copy;
            copy.className = className;
            copy.nameSpace = nameSpace;
            if (nameSpace.Length > 0)
                copy.fullClassName = nameSpace + "." + className;
            else
                copy.fullClassName = className;
            copy.inheritedFrom = copy.inheritedFrom + ";" + parentName;
            if (!varsDict.ContainsKey(clsKey))
                varsDict.Add(clsKey, new List<utilFields>());
            if (!varsDict[clsKey].Contains(copy))
                varsDict[clsKey].Add(copy);
        }
        // Inherited fields are added to both the class list and the name index so unqualified and
        // qualified lookups both find them.
        foreach (utilFields item in inheritedFields)
        {
            utilFields copy = item.Copy;
            copy.className = className;
            copy.nameSpace = nameSpace;
            if (nameSpace.Length > 0)
                copy.fullClassName = nameSpace + "." + className;
            else
                copy.fullClassName = className;
            copy.inheritedFrom = copy.inheritedFrom + ";" + parentName;
            if (!varsDict.ContainsKey(clsKey))
                varsDict.Add(clsKey, new List<utilFields>());
            if (!varsDict[clsKey].Contains(copy))
                varsDict[clsKey].Add(copy);
            fieldIndex.Add(copy, copy.name);
        }

        List<utilMethods> inheritedMethods = new List<utilMethods>();
        List<utilMethods> explicitMethods = new List<utilMethods>();
        List<utilMethods> parentMethods = null;
        if (methodsDict.ContainsKey(parentFullName))
        {
            parentMethods = methodsDict[parentFullName];
        }
        else
        {
            foreach (string key in methodsDict.Keys)
            {
                if (TypeMatching.TypeNameMatch(parentFullName, key, nameSpace, ResolveTypeName.UsingStrings))
                {
                    parentMethods = methodsDict[key];
                    break;
                }
            }
        }
        if (parentMethods != null)
        {
            foreach (utilMethods method in parentMethods)
            {
                // Constructors are not inherited.
                if (method.isConstructor)
                    continue;

                // A method with the same name, signature and static flag already under the class
                // key is skipped, so a member the class declares itself keeps precedence over the
                // parent's.
                if (methodsDict.ContainsKey(clsKey))
                {
                    bool alreadyPresent = false;
                    foreach (utilMethods existing in methodsDict[clsKey])
                    {
                        if (existing.parameterSignature == method.parameterSignature && existing.isStatic == method.isStatic && existing.name == method.name)
                        {
                            alreadyPresent = true;
                            break;
                        }
                    }
                    if (alreadyPresent)
                        continue;
                }
                if (method.isExplicitImplementation)
                    explicitMethods.Add(method);
                else if (!method.isPrivate)
                    inheritedMethods.Add(method);
            }
        }

        // As with fields, explicit implementations stay out of the method index, while other
        // inherited methods are indexed.
        foreach (utilMethods method in explicitMethods)
        {
            utilMethods copy = method.Copy;
            copy.className = className;
            copy.nameSpace = nameSpace;
            if (nameSpace.Length > 0)
                copy.fullClassName = nameSpace + "." + className;
            else
                copy.fullClassName = className;
            copy.inheritedFrom = copy.inheritedFrom + ";" + parentName;
            if (!methodsDict.ContainsKey(clsKey))
                methodsDict.Add(clsKey, new List<utilMethods>());
            if (!methodsDict[clsKey].Contains(copy))
                methodsDict[clsKey].Add(copy);
        }
        foreach (utilMethods method in inheritedMethods)
        {
            utilMethods copy = method.Copy;
            copy.className = className;
            copy.nameSpace = nameSpace;
            if (nameSpace.Length > 0)
                copy.fullClassName = nameSpace + "." + className;
            else
                copy.fullClassName = className;
            copy.inheritedFrom = copy.inheritedFrom + ";" + parentName;
            if (!methodsDict.ContainsKey(clsKey))
                methodsDict.Add(clsKey, new List<utilMethods>());
            if (!methodsDict[clsKey].Contains(copy))
                methodsDict[clsKey].Add(copy);
            methodIndex.Add(copy, copy.name);
        }
    }

    /// <summary>
    /// Field type by name for the current class, including empty strings for misses.
    /// </summary>
    private static Dictionary<string, string> classFieldTypes = new Dictionary<string, string>();
    /// <summary>
    /// Whether a name is a non-constructor method of the current class.
    /// </summary>
    private static Dictionary<string, bool> classMethodNames = new Dictionary<string, bool>();
    /// <summary>
    /// Whether a name is a field of the current class.
    /// </summary>
    private static Dictionary<string, bool> classFieldNames = new Dictionary<string, bool>();
    /// <summary>
    /// Public-field membership keyed by "className|fieldName".
    /// </summary>
    private static Dictionary<string, bool> fieldsOfClass = new Dictionary<string, bool>();
    /// <summary>
    /// Method entry or null by full reference text.
    /// </summary>
    private static Dictionary<string, utilMethods> methodLookupCache = new Dictionary<string, utilMethods>();
    /// <summary>
    /// Field entry or null by full reference text, excluding local-variable hits.
    /// </summary>
    private static Dictionary<string, utilFields> fieldLookupCache = new Dictionary<string, utilFields>();
}
