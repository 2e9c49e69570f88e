/*
 * Answers method, type and binding queries for the converter by asking an ordered list of search
 * units and taking the first unit that answers. Boolean and string answers are memoized per name,
 * negative answers included, in dictionaries that Clear and ClearEmbeddedTypeCache empty. A
 * separate map remembers which unit answered a given method name, so later queries for that name
 * go straight to that unit. The Process methods walk the dotted members of a code string and hand
 * each identifier to the units, passing the code by ref so a unit can rewrite it. A subclass fills
 * the unit list through the protected field.
 */
using System;
using System.Collections.Generic;

internal class PackageSearch
{
    /// <summary>
    /// Empties only the embedded-type cache; Clear leaves it alone, so stale embedded-type answers
    /// survive Clear unless this is also called.
    /// </summary>
    internal void ClearEmbeddedTypeCache()
    {
        embeddedTypeCache.Clear();
    }

    /// <summary>
    /// Drops the five memoized answer caches so the next queries rescan the units;
    /// embeddedTypeCache and searchUnitCache are kept.
    /// </summary>
    internal void Clear()
    {
        bindingMatchCache.Clear();
        optionalParameterCache.Clear();
        variableArgumentCache.Clear();
        methodNameCache.Clear();
        genericPropsCache.Clear();
    }

    /// <summary>
    /// Returns the unit recorded earlier as having answered for this key, or null when none was;
    /// despite the parameter name, callers pass method names as the key.
    /// </summary>
    private SearchUnit GetSearchUnit(string fileName)
    {
        SearchUnit su;
        if (searchUnitCache.TryGetValue(fileName, out su))
        {
            return su;
        }
        return null;
    }
    /// <summary>
    /// Keeps the first unit recorded for a key, so a later unit answering the same name never
    /// replaces it; the ContainsKey check keeps Add from throwing on a duplicate.
    /// </summary>
    private void CacheSearchUnit(string fileName, SearchUnit searchUnit)
    {
        if (!searchUnitCache.ContainsKey(fileName))
        {
            searchUnitCache.Add(fileName, searchUnit);
        }
    }

    /// <summary>
    /// Builds a fresh merged dictionary on every read; when two units share a key, the list from
    /// the unit earlier in searchUnits is kept.
    /// </summary>
    internal Dictionary<string, List<StructuredMethodName>> Methods
    {
        get
        {
            Dictionary<string, List<StructuredMethodName>> methods = new Dictionary<string, List<StructuredMethodName>>();
            foreach (SearchUnit su in searchUnits)
            {
                foreach (string key in su.Methods.Keys)
                {
                    if (!methods.ContainsKey(key))
                    {
                        methods.Add(key, su.Methods[key]);
                    }
                }
            }
            return methods;
        }
    }

    /// <summary>
    /// Generic arguments are stripped from the method name before asking the units; true on the
    /// first unit that reports a match.
    /// </summary>
    internal bool HasMethodInClassWithOptionalParameters(string className, string methodName)
    {
        string strippedName = LanguagePrimitives.RemoveGenerics(methodName);
        foreach (SearchUnit su in searchUnits)
        {
            if(su.HasMethodInClassWithOptionalParameters(className, strippedName))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike the method above, the name is passed unstripped; true as soon as any unit reports the
    /// method in that class.
    /// </summary>
    internal bool HasMethod(string className, string methodName)
    {
        foreach (SearchUnit su in searchUnits)
        {
            if(su.HasMethod(className, methodName))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first non-null list in unit order; null means no unit knows the class and method
    /// pair.
    /// </summary>
    internal List<StructuredMethodName> GetMethods(string className, string methodName)
    {
        List<StructuredMethodName> sml;
        foreach (SearchUnit su in searchUnits)
        {
            sml = su.GetMethods(className, methodName);
            if (sml != null)
            {
                return sml;
            }
        }
        return null;
    }

    /// <summary>
    /// When a unit is already recorded for this name, only that unit is asked, and a miss there
    /// returns null without trying the others; otherwise units are scanned and the first that
    /// answers is recorded for later calls.
    /// </summary>
    internal List<StructuredMethodName> GetMethods(string methodName)
    {
        SearchUnit su = GetSearchUnit(methodName);
        List<StructuredMethodName> sml;
        if (su != null)
        {
            sml = su.GetMethods(methodName);
            if (sml != null)
            {
                return sml;
            }
        }
        else
        {
            foreach (SearchUnit searchUnit in searchUnits)
            {
                sml = searchUnit.GetMethods(methodName);
                if (sml != null)
                {
                    CacheSearchUnit(methodName, searchUnit);
                    return sml;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Decides whether the receiver before the last top-level dot of the leading expression is a
    /// type holding extension methods; text with no dot, or an empty leading expression, is
    /// rejected at once.
    /// </summary>
    internal bool HasExtensionMethod(string codeSt)
    {
        if (codeSt.IndexOf('.') == -1)
        {
            return false;
        }
        string str = LanguagePrimitives.GetLeadingExpression(codeSt, -1, ExpressionFlags.None).Trim();
        if (str.Length == 0)
        {
            return false;
        }
        // When the leading expression does not span all of codeSt, the next character must be |, &
        // or ^; any other following character makes the answer false.
        if (str.Length < codeSt.Length)
        {
            int next = str.Length;
            char ch = StringUtility.GetNextChar(codeSt, next);
            if (ch != '|' && ch != '&' && ch != '^')
            {
                return false;
            }
        }
        // Everything before the last dot outside parentheses is the receiver. For "Ext.Util.M" that is "Ext.Util".
        int lastDot = -1;
        int depth = 0;
        // Dots inside parentheses are skipped through depth, and a ')' at depth 0 cannot push it
        // negative. For "a.F(b.c).G" the dot at index 5 sits at depth 1, so lastDot ends at 8 and
        // the receiver is "a.F(b.c)".
        for (int i = 0; i < str.Length; i++)
        {
            char c = str[i];
            if (c == '(')
            {
                depth++;
            }
            else if (c == ')' && depth > 0)
            {
                depth--;
            }
            else if (c == '.' && depth == 0)
            {
                lastDot = i;
            }
        }
        if (lastDot == -1)
        {
            return false;
        }
        // Generic arguments are removed from the receiver before the container lookup; if nothing
        // remains the answer is false.
        string pact = LanguagePrimitives.RemoveGenerics(str.Substring(0, lastDot));
        if (pact.Length == 0)
        {
            return false;
        }
        if (IsExtensionMethodContainer(pact))
        {
            return true;
        }
        return false;
    }

    internal bool IsExtensionMethodContainer(string className)
    {
        foreach (SearchUnit su in searchUnits)
        {
            if(su.IsExtensionMethodContainer(className))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Both true and false are memoized under the unstripped name; each unit is given both the
    /// original and the generics-free name.
    /// </summary>
    internal bool HasMethodWithOptionalParameters(string methodName)
    {
        if (optionalParameterCache.ContainsKey(methodName))
        {
            return optionalParameterCache[methodName];
        }
        string strippedName = LanguagePrimitives.RemoveGenerics(methodName);
        foreach (SearchUnit su in searchUnits)
        {
            if(su.HasMethodWithOptionalParameters(methodName, strippedName))
            {
                optionalParameterCache.Add(methodName, true);
                return true;
            }
        }
        optionalParameterCache.Add(methodName, false);
        return false;
    }

    /// <summary>
    /// Shares optionalParameterCache with HasMethodWithOptionalParameters, so whichever of the two
    /// first sees a name fixes the value both return for it until Clear. A unit recorded for the
    /// name is the only one asked; otherwise the first matching unit is recorded.
    /// </summary>
    internal bool IsExtensionMethodWithOptionalParameters(string methodName)
    {
        if (optionalParameterCache.ContainsKey(methodName))
        {
            return optionalParameterCache[methodName];
        }
        SearchUnit su = GetSearchUnit(methodName);
        if (su != null)
        {
            if (su.IsExtensionMethodWithOptionalParameters(methodName))
            {
                optionalParameterCache.Add(methodName, true);
                return true;
            }
        }
        else
        {
            foreach (SearchUnit searchUnit in searchUnits)
            {
                if (searchUnit.IsExtensionMethodWithOptionalParameters(methodName))
                {
                    optionalParameterCache.Add(methodName, true);
                    CacheSearchUnit(methodName, searchUnit);
                    return true;
                }
            }
        }
        // Reached on a miss in the recorded unit or in every unit; caching false lets later calls
        // skip the scan.
        optionalParameterCache.Add(methodName, false);
        return false;
    }

    /// <summary>
    /// Returns the first kind other than MethodKind.None in unit order, or None when no unit
    /// classifies the name; the result is not cached.
    /// </summary>
    internal MethodKind GetMethodKind(string methodName)
    {
        foreach (SearchUnit su in searchUnits)
        {
            MethodKind kind = su.GetMethodKind(methodName);
            if (kind != MethodKind.None)
            {
                return kind;
            }
        }
        return MethodKind.None;
    }

    /// <summary>
    /// Memoized in variableArgumentCache under the unstripped name; each unit is given both forms
    /// of the name.
    /// </summary>
    internal bool HasVariableArgumentMethod(string methodName)
    {
        bool exists;
        if (variableArgumentCache.TryGetValue(methodName, out exists))
        {
            return exists;
        }
        string strippedName = LanguagePrimitives.RemoveGenerics(methodName);
        foreach (SearchUnit su in searchUnits)
        {
            if (su.HasVariableArgumentMethod(methodName, strippedName))
            {
                variableArgumentCache.Add(methodName, true);
                return true;
            }
        }
        variableArgumentCache.Add(methodName, false);
        return false;
    }

    /// <summary>
    /// Uses the same cache as HasVariableArgumentMethod, so an answer stored by either method is
    /// returned by both; the lookup follows the recorded-unit-or-scan pattern of GetMethods.
    /// </summary>
    internal bool IsVariableArgumentMethod(string methodName)
    {
        bool exists;
        if (variableArgumentCache.TryGetValue(methodName, out exists))
        {
            return exists;
        }
        SearchUnit su = GetSearchUnit(methodName);
        if (su != null)
        {
            if (su.IsVariableArgumentMethod(methodName))
            {
                variableArgumentCache.Add(methodName, true);
                return true;
            }
        }
        else
        {
            foreach (SearchUnit searchUnit in searchUnits)
            {
                if (searchUnit.IsVariableArgumentMethod(methodName))
                {
                    variableArgumentCache.Add(methodName, true);
                    CacheSearchUnit(methodName, searchUnit);
                    return true;
                }
            }
        }
        variableArgumentCache.Add(methodName, false);
        return false;
    }

    /// <summary>
    /// argCount is forwarded unchanged and the first non-null set wins; neither this nor the next
    /// two lookups cache their answer.
    /// </summary>
    internal HashSet<OptionalParameter> GetOptionalParameters(string methodName, int argCount)
    {
        foreach (SearchUnit su in searchUnits)
        {
            HashSet<OptionalParameter> hs = su.GetOptionalParameters(methodName, argCount);
            if (hs != null)
            {
                return hs;
            }
        }
        return null;
    }

    internal MethodParamData GetMethodParamData(string methodName, int argCount)
    {
        foreach (SearchUnit su in searchUnits)
        {
            MethodParamData mpd = su.GetMethodParamData(methodName, argCount);
            if (mpd != null)
            {
                return mpd;
            }
        }
        return null;
    }
    internal bool HasMethodWithParams(string methodName, int argCount)
    {
        foreach (SearchUnit su in searchUnits)
        {
            if(su.HasMethodWithParams(methodName, argCount))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Memoizes true and false per name in genericPropsCache.
    /// </summary>
    internal bool HasGenericProps(string methodName)
    {
        if (genericPropsCache.ContainsKey(methodName))
        {
            return genericPropsCache[methodName];
        }
        foreach (SearchUnit su in searchUnits)
        {
            if(su.HasGenericProps(methodName))
            {
                genericPropsCache.Add(methodName, true);
                return true;
            }
        }
        genericPropsCache.Add(methodName, false);
        return false;
    }

    internal bool IsGenericProp(string methodName, out bool isGenericMethod)
    {
        isGenericMethod = false;
        string noPrefix, ns;
        bool wasType, wasDynamic;
        // SplitQualifiedName may rewrite methodName through ref, and the rewritten name, the
        // namespace part and the unprefixed name are what the units see.
        PrimitiveUtility.SplitQualifiedName(ref methodName, out noPrefix, out ns, out wasType, out wasDynamic);
        // Names that are not types, have an empty unprefixed part, or are dynamic return false
        // without asking any unit.
        if (!wasType || noPrefix.Length == 0)
        {
            return false;
        }
        if (wasDynamic)
        {
            return false;
        }
        // ps starts null and is passed by ref to each unit in turn, so a value one unit writes is
        // what the next unit receives.
        string ps = null;
        foreach (SearchUnit su in searchUnits)
        {
            if(su.IsGenericProp(methodName, ns, ref ps,noPrefix, out isGenericMethod))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same flow as the overload above, also returning the packageSearch value set by the last unit
    /// asked; it stays "" only when the name is rejected before the scan or there are no units.
    /// </summary>
    internal bool IsGenericProp(string methodName, out bool isGenericMethod, out string packageSearch)
    {
        isGenericMethod = false;
        packageSearch = "";
        string noPrefix, ns;
        bool wasType, wasDynamic;
        PrimitiveUtility.SplitQualifiedName(ref methodName, out noPrefix, out ns, out wasType, out wasDynamic);
        if (!wasType || noPrefix.Length == 0)
        {
            return false;
        }
        if (wasDynamic)
        {
            return false;
        }
        string ps = null;
        foreach (SearchUnit su in searchUnits)
        {
            if (su.IsGenericProp(methodName, ns, ref ps, noPrefix, out isGenericMethod, out packageSearch))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Requires a non-empty, dotted type name; the fifth value from SplitQualifiedName and a
    /// packageSearch shared by ref are passed to each unit in turn.
    /// </summary>
    internal bool IsNestedClassName (string methodName)
    {
        if (methodName.Length == 0)
        {
            return false;
        }
        if (methodName.IndexOf('.') == -1)
        {
            return false;
        }
        string noPrefix, ns;
        bool wasType, wasArray;
        PrimitiveUtility.SplitQualifiedName(ref methodName, out noPrefix, out ns, out wasType, out wasArray);
        if (!wasType || noPrefix.Length == 0)
        {
            return false;
        }
        string packageSearch = null;
        foreach (SearchUnit su in searchUnits)
        {
            if (su.IsNestedClassName(methodName, ns, ref packageSearch, noPrefix, wasArray))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Memoizes by className alone, so the index given on the first call for a class decides what
    /// later calls get, whatever their index. An empty string from a unit counts as no match, and
    /// "" is cached when no unit answers.
    /// </summary>
    internal string GetMethodName(string className, int index)
    {
        string methodName;
        if (methodNameCache.TryGetValue(className, out methodName))
        {
            return methodName;
        }
        foreach (SearchUnit su in searchUnits)
        {
            string cachedMethodName = su.GetMethodName(className, index);
            if (cachedMethodName.Length > 0)
            {
                methodNameCache.Add(className, cachedMethodName);
                return cachedMethodName;
            }
        }
        methodNameCache.Add(className, "");
        return "";
    }

    /// <summary>
    /// A unit recorded for the name is the only one asked, and paramList is null on a miss. Both
    /// overloads share searchUnitCache, so a unit recorded by one is the one the other asks.
    /// </summary>
    internal bool HasMethodAndGetParameterList(string methodName, int argCount, out List<string> paramList)
    {
        SearchUnit su = GetSearchUnit(methodName);
        if (su != null)
        {
            if (su.HasMethodAndGetParameterList(methodName, argCount, out paramList))
            {
                return true;
            }
        }
        else
        {
            foreach (SearchUnit searchUnit in searchUnits)
            {
                if (searchUnit.HasMethodAndGetParameterList(methodName, argCount, out paramList))
                {
                    CacheSearchUnit(methodName, searchUnit);
                    return true;
                }
            }
        }
        paramList = null;
        return false;
    }

    internal bool HasMethodAndGetParameterList(string methodName, int argCount, out List<ParameterDescriptor> paramList)
    {
        SearchUnit su = GetSearchUnit(methodName);
        if (su != null)
        {
            if (su.HasMethodAndGetParameterList(methodName, argCount, out paramList))
            {
                return true;
            }
        }
        else
        {
            foreach (SearchUnit searchUnit in searchUnits)
            {
                if (searchUnit.HasMethodAndGetParameterList(methodName, argCount, out paramList))
                {
                    CacheSearchUnit(methodName, searchUnit);
                    return true;
                }
            }
        }
        paramList = null;
        return false;
    }

    /// <summary>
    /// Concatenates every unit's list in unit order; units returning null are skipped and
    /// duplicates across units are kept.
    /// </summary>
    internal List<string> GetAllMethodsInProject
    {
        get
        {
            List<string> list = new List<string>();
            foreach (SearchUnit su in searchUnits)
            {
                if (su.GetAllMethodsInProject != null)
                {
                    list.AddRange(su.GetAllMethodsInProject);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// Returns at once when code has no '('. Otherwise walks each dot outside quotes, reads the
    /// identifier after it and offers it to the units until one returns true; code and start are
    /// ref, so a unit can rewrite the text the loop keeps searching.
    /// </summary>
    internal void ProcessMethodCalls(ref string code, System.Text.StringBuilder sb, List<string> c, ref int start, bool isQuoteFree, string op, Dictionary<string, int> opChars, Binding binding)
    {
        if (code.IndexOf('(') == -1)
        {
            return;
        }
        // Computed once before the loop and passed to every IndexOfUnquoted call.
        bool noQuote = code.IndexOf('"') == -1;
        int ind = -1;
        while ((ind = StringUtility.IndexOfUnquoted(code, '.', ind + 1, noQuote)) > -1)
        {
            // A trailing dot has no member after it, so the walk ends.
            if (ind == code.Length - 1)
            {
                return;
            }
            string lex = IdentifierUtility.ReadIdentifier(code.Substring(ind + 1));
            if (lex.Length == 0)
            {
                continue;
            }
            foreach (SearchUnit su in searchUnits)
            {
                if (su.ProcessMethodCalls(ref code, sb, c, ref start, isQuoteFree, op, opChars, lex, ind + 1, binding))
                {
                    break;
                }
            }
            // Moves past the identifier: for "a.Foo(1)" the dot is at 1, lex is "Foo", ind becomes
            // 3 and the next search starts at 4, the last letter of Foo, so the next dot found
            // lies after the identifier.
            ind += lex.Length - 1;
        }
        return;

    }
    /// <summary>
    /// Same dot walk as ProcessMethodCalls but without the '(' check, forwarding wasNamespaced and
    /// pn to each unit.
    /// </summary>
    internal void ProcessMemberAccess(ref string code, bool wasNamespaced, string pn, System.Text.StringBuilder sb, List<string> c, ref int start)
    {
        bool noQuote = code.IndexOf('"') == -1;
        int ind = -1;
        while ((ind = StringUtility.IndexOfUnquoted(code, '.', ind + 1, noQuote)) > -1)
        {
            if (ind == code.Length - 1)
            {
                return;
            }
            string lex = IdentifierUtility.ReadIdentifier(code.Substring(ind + 1));
            if (lex.Length == 0)
            {
                continue;
            }
            foreach (SearchUnit su in searchUnits)
            {
                if (su.ProcessMemberAccess(ref code, wasNamespaced, pn, sb, c, ref start, lex, ind + 1))
                {
                    break;
                }
            }
            ind += lex.Length - 1;
        }
        return;
    }
    /// <summary>
    /// Same dot walk, also forwarding binding to each unit.
    /// </summary>
    internal void ProcessBoundMemberAccess(ref string code, bool wasNamespaced, string pn, System.Text.StringBuilder sb, List<string> c, ref int start, Binding binding)
    {
        bool noQuote = code.IndexOf('"') == -1;
        int ind = -1;
        while ((ind = StringUtility.IndexOfUnquoted(code, '.', ind + 1, noQuote)) > -1)
        {
            if (ind == code.Length - 1)
            {
                return;
            }
            string lex = IdentifierUtility.ReadIdentifier(code.Substring(ind + 1));
            if (lex.Length == 0)
            {
                continue;
            }
            foreach (SearchUnit su in searchUnits)
            {
                if (su.ProcessBoundMemberAccess(ref code, wasNamespaced, pn, sb, c, ref start, lex, ind + 1, binding))
                {
                    break;
                }
            }
            ind += lex.Length - 1;
        }
        return;
    }
    /// <summary>
    /// Same dot walk, offering each identifier to the units' static member handling.
    /// </summary>
    internal void ProcessStaticMemberAccess(ref string code, bool wasNamespaced, string pn, System.Text.StringBuilder sb, List<string> c, ref int start)
    {
        bool noQuote = code.IndexOf('"') == -1;
        int ind = -1;
        while ((ind = StringUtility.IndexOfUnquoted(code, '.', ind + 1, noQuote)) > -1)
        {
            if (ind == code.Length - 1)
            {
                return;
            }
            string lex = IdentifierUtility.ReadIdentifier(code.Substring(ind + 1));
            if (lex.Length == 0)
            {
                continue;
            }
            foreach (SearchUnit su in searchUnits)
            {
                if (su.ProcessStaticMemberAccess(ref code, wasNamespaced, pn, sb, c, ref start, lex, ind + 1))
                {
                    break;
                }
            }
            ind += lex.Length - 1;
        }
        return; 
    } 

    /// <summary>
    /// Same guards as IsNestedClassName, with packageSearch shared by ref across the units in
    /// order.
    /// </summary>
    internal bool IsGenericWithoutTypeResolvedCheckNested(string methodName)
    {
        if (methodName.Length == 0)
        {
            return false;
        }
        if (methodName.IndexOf('.') == -1)
        {
            return false;
        }
        string noPrefix, ns;
        bool wasType, wasArray;
        PrimitiveUtility.SplitQualifiedName(ref methodName, out noPrefix, out ns, out wasType, out wasArray);
        if (!wasType || noPrefix.Length == 0)
        {
            return false;
        }
        string packageSearch = null;
        foreach (SearchUnit su in searchUnits)
        {
            if (su.IsGenericWithoutTypeResolvedCheckNested(methodName, ns, noPrefix, ref packageSearch, wasArray))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Offers the call to the units in order and stops after the first one that returns true; the
    /// outcome is not reported to the caller.
    /// </summary>
    internal void HasMethodAndIsTypeContainerCheckOverloadReplace(string className, string methodName, string totalName, int arguCount)
    {
        foreach (SearchUnit su in searchUnits)
        {
            if (su.HasMethodAndIsTypeContainerCheckOverloadReplace(className, methodName, totalName, arguCount))
            {
                return;
            }
        }
    }

    /// <summary>
    /// Cached under the original pro string, kept in str because SplitQualifiedName can change pro
    /// through ref; a null cache entry marks a known miss.
    /// </summary>
    internal bool TryGetEmbeddedType(string pro, out string ns, out string typeName, out string method)
    {
        ns = "";
        typeName = "";
        method = "";
        string str = pro;
        NamespaceTypeEmbedded nte;
        if (embeddedTypeCache.TryGetValue(str, out nte))
        {
            if (nte == null)
            {
                ns = "";
                typeName = "";
                method = "";
                return false;
            }
            ns = nte.ns;
            typeName = nte.typeName;
            method = nte.method;
            return true;
        }
        string noPrefix, withDot;
        bool wasType, wasDynamic;
        PrimitiveUtility.SplitQualifiedName(ref pro, out noPrefix, out withDot, out wasType, out wasDynamic);
        if (!wasType || noPrefix.Length == 0)
        {
            // This early rejection is not cached, so such names are split again on every call.
            return false;
        }
        string packageSearch = null;
        foreach (SearchUnit su in searchUnits)
        {
            if (su.TryGetEmbeddedType(pro, withDot, ref packageSearch, noPrefix, out ns, out typeName, out method, wasDynamic))
            {
                embeddedTypeCache.Add(str, new NamespaceTypeEmbedded(ns, typeName, method));
                return true;
            }
        }
        // Storing null makes the next call for the same text return false without a scan.
        embeddedTypeCache.Add(str, null);
        return false;
    }

    /// <summary>
    /// Looks up the raw name, then the name with its enclosure stripped, each with argCount, in
    /// the cache. A result found under the stripped name is stored under the stripped name only.
    /// </summary>
    internal bool HasBindingTypeMatch(string methodName, int argCount)
    {
        bool exists;
        // Cache keys join name and count, so "Run" with 2 becomes "Run,2" and each argument count
        // has its own entry.
        if (bindingMatchCache.TryGetValue(methodName + "," + argCount, out exists))
        {
            return exists;
        }
        string noEnclose = EnclosureUtility.StripEnclosure(methodName);
        if (noEnclose.Length > 0)
        {
            if (bindingMatchCache.TryGetValue(noEnclose + "," + argCount, out exists))
            {
                return exists;
            }
            methodName = noEnclose;
        }
        string noCall = LanguagePrimitives.RemoveGenerics(methodName);
        foreach (SearchUnit su in searchUnits)
        {
            if (su.HasBindingTypeMatch(methodName, argCount))
            {
                bindingMatchCache.Add(methodName + "," + argCount, true);
                return true;
            }
        }
        bindingMatchCache.Add(methodName + "," + argCount, false);
        return false;
    }

    /// <summary>
    /// Shares bindingMatchCache with the overload above. methodNameUsed is the raw or stripped name
    /// on a cache hit, whatever the matching unit reports on a scan hit, and "" on a scan miss.
    /// </summary>
    internal bool HasBindingTypeMatch(string methodName, int count, out string methodNameUsed)
    {
        bool exists;
        if (bindingMatchCache.TryGetValue(methodName + "," + count, out exists))
        {
            methodNameUsed = methodName;
            return exists;
        }
        string noEnclose = EnclosureUtility.StripEnclosure(methodName);
        if (noEnclose.Length > 0)
        {
            if (bindingMatchCache.TryGetValue(noEnclose + "," + count, out exists))
            {
                methodNameUsed = noEnclose;
                return exists;
            }
            methodName = noEnclose;
        }
        foreach (SearchUnit su in searchUnits)
        {
            if (su.HasBindingTypeMatch(methodName, count, out methodNameUsed))
            {
                bindingMatchCache.Add(methodName + "," + count, true);
                return true;
            }
        }
        bindingMatchCache.Add(methodName + "," + count, false);
        methodNameUsed = "";
        return false;
    }

    /// <summary>
    /// Returns the first non-null binding type in unit order; the result is not cached.
    /// </summary>
    internal BindingType GetBindingType(string methodName, int argCount)
    {
        foreach (SearchUnit su in searchUnits)
        {
            BindingType bt = su.GetBindingType(methodName, argCount);
            if (bt != null)
            {
                return bt;
            }
        }
        return null;
    }

    /// <summary>
    /// Every query walks this list, and its order decides which unit wins when several answer;
    /// protected so a subclass fills it.
    /// </summary>
    protected List<SearchUnit> searchUnits = new List<SearchUnit>();

    /// <summary>
    /// Each bool cache also holds false answers, so a name missing now stays missing until Clear.
    /// </summary>
    private Dictionary<string,bool> bindingMatchCache = new Dictionary<string,bool>();
    private Dictionary<string, bool> optionalParameterCache = new Dictionary<string, bool>();
    private Dictionary<string, bool> variableArgumentCache = new Dictionary<string, bool>();
    private Dictionary<string, string> methodNameCache = new Dictionary<string, string>();
    private Dictionary<string, bool> genericPropsCache = new Dictionary<string, bool>();

    /// <summary>
    /// A null value marks a name already known to have no embedded type.
    /// </summary>
    private Dictionary<string, NamespaceTypeEmbedded> embeddedTypeCache = new Dictionary<string, NamespaceTypeEmbedded>();
    /// <summary>
    /// Maps a method name to the unit that answered it; neither Clear method empties it.
    /// </summary>
    private Dictionary<string, SearchUnit> searchUnitCache = new Dictionary<string, SearchUnit>();

}
