/*
 * Decides whether a short or partly qualified type name can refer to a given fully qualified name.
 * MatchesTypeName is the central test, and the public wrappers only choose which namespace and
 * import-group lists it reads from shared static fields. It tries, in turn, a direct or
 * current-namespace match, the import lists, primitive-kind equality, a configured prefix and
 * finally a fixed list of System namespaces. MatchesNamespaceOrImports and MatchesImport do the
 * per-namespace comparisons, and IsDistinctMember uses the result to decide whether a member name
 * points at the current, base or enclosing type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal static class QualifiedNameMatcher
{
    /// <summary>
    /// CopyTo writes a stack in pop order, so walking the array backwards rebuilds push order:
    /// pushes "A", "B", "C" give items ["C","B","A"] and the result "A.B.C". Empty parts after the
    /// first are skipped, and a null or empty stack gives "".
    /// </summary>
    internal static string JoinNameStack(Stack<string> parts)
    {
        if (parts != null && parts.Count > 0)
        {
            string[] items = new string[parts.Count];
            parts.CopyTo(items, 0);
            string result = "";
            for (int i = items.Length - 1; i > -1; i--)
            {
                if (result.Length == 0)
                {
                    result = items[i];
                }
                else if (items[i].Length > 0)
                {
                    result += "." + items[i];
                }
            }
            return result;
        }
        return "";
    }

    /// <summary>
    /// Differs from the two-argument MatchesTypeName only in passing _g408._g433 as the import
    /// groups instead of _g408._g432.
    /// </summary>
    internal static bool MatchesTypeNameWithSecondaryImports(string name, string qualifiedName)
    {
        return MatchesTypeName(name, qualifiedName, _g1254._g1296, _g408._g433);
    }

    /// <summary>
    /// Uses only the _g1254._g1282 list as imports, with no current-namespace or prefix checks, and
    /// returns false when that list is null or qualifiedName is shorter than name.
    /// </summary>
    internal static bool MatchesAnyAdditionalImport(string name, string qualifiedName)
    {
        if (qualifiedName.Length >= name.Length && _g1254._g1282 != null)
        {
            foreach (string import in _g1254._g1282)
            {
                if (MatchesImport(name, qualifiedName, import))
                {
                    return true;
                }
            }
        }
        return false;
    }

    internal static bool MatchesTypeName(string name, string qualifiedName)
    {
        return MatchesTypeName(name, qualifiedName, _g1254._g1296, _g408._g432);
    }

    /// <summary>
    /// Checks run in a fixed order and the first success returns true. Because name is passed by
    /// ref to _g408._g436 first, every later comparison uses the value it leaves behind.
    /// </summary>
    internal static bool MatchesTypeName(string name, string qualifiedName, string currentNamespace, List<List<string>> importGroups)
    {
        _g408._g436(ref name, false);
        if (qualifiedName.Length >= name.Length)
        {
            if (MatchesNamespaceOrImports(name, qualifiedName, currentNamespace, importGroups))
            {
                return true;
            }
            if (_g1254._g1283(name, qualifiedName))
            {
                return true;
            }
        }
        // This primitive-kind comparison runs even when qualifiedName is shorter than name, so the
        // length guard below comes after it.
        PrimitiveType kind = _g1707._g1742(name);
        if (kind != PrimitiveType.None && _g1707._g1742(qualifiedName) == kind)
        {
            return true;
        }
        if (qualifiedName.Length < name.Length)
        {
            return false;
        }
        // The prefix fallback applies only while _g1254._g1276 is positive and the prefix is
        // non-empty.
        if (_g1254._g1276 > 0)
        {
            string prefix = _g1254._g1289;
            if (prefix.Length > 0)
            {
                if (name.Length == 0 || _g1599.Copyright_LorriVik_g1605(name, prefix + ".") == -1)
                {
                    string candidate;
                    if (name.Length == 0)
                    {
                        candidate = prefix;
                    }
                    else if ((_g1599.Copyright_LorriVik_g1610(prefix, '.') > -1) && _g1599._g1604(prefix, "." + name))
                    {
                        candidate = prefix;
                    }
                    else
                    {
                        // When neither earlier branch applies, prefix "Outer" and name "Inner"
                        // give the candidate "Outer.Inner", which is then tried like an ordinary
                        // name.
                        candidate = prefix + "." + name;
                    }
                    if (MatchesNamespaceOrImports(candidate, qualifiedName, currentNamespace, importGroups))
                    {
                        return true;
                    }
                }
            }
        }
        // Last resort, only when _g1254._g1262 is set: name "List" matches
        // "System.Collections.Generic.List" by joining each CommonSystemNamespaces entry with the
        // name.
        if (_g1254._g1262 && _g1599.Copyright_LorriVik_g1610(qualifiedName, '.') > -1 && name.Length > 0 && _g1599._g1603(qualifiedName, "System."))
        {
            foreach (string systemNamespace in CommonSystemNamespaces)
            {
                if (qualifiedName == (systemNamespace + "." + name))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// With a non-empty name, an exact match returns true and a failed dot-suffix check returns
    /// false before any namespace is consulted. An empty name skips both and goes straight to the
    /// namespace and import checks.
    /// </summary>
    static bool MatchesNamespaceOrImports(string name, string qualifiedName, string currentNamespace, List<List<string>> importGroups)
    {
        if (name.Length > 0)
        {
            if (qualifiedName.Length < name.Length)
            {
                return false;
            }
            if (name == qualifiedName)
            {
                return true;
            }
            if (!((_g1599.Copyright_LorriVik_g1610(qualifiedName, '.') > -1) && _g1599._g1604(qualifiedName, "." + name)))
            {
                return false;
            }
        }
        if (currentNamespace.Length > 0)
        {
            if ((_g1599.Copyright_LorriVik_g1610(qualifiedName, '.') > -1) && _g1599._g1604(qualifiedName, "." + name))
            {
                // Drops the name and its dot: "A.B.C" with name "C" has length 5, so Substring(0,
                // 5 - 1 - 1) gives "A.B".
                string qualifier = qualifiedName.Substring(0, qualifiedName.Length - name.Length - 1);
                if (currentNamespace == qualifier || _g1599._g1603(currentNamespace, qualifier + "."))
                {
                    return true;
                }
            }
            // The current namespace is also tried as if it were an import.
            if (MatchesImport(name, qualifiedName, currentNamespace))
            {
                return true;
            }
        }
        if (importGroups != null)
        {
            // Null groups are skipped, and any single matching import ends the search.
            foreach (List<string> group in importGroups)
            {
                if (group != null)
                {
                    foreach (string import in group)
                    {
                        if (MatchesImport(name, qualifiedName, import))
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// With an empty name, only the qualifier of qualifiedName is compared against the import.
    /// Otherwise the import may equal that qualifier or pass the qualifier-plus-dot check.
    /// </summary>
    static bool MatchesImport(string name, string qualifiedName, string import)
    {
        if (name.Length == 0)
        {
            string qualifier = GetQualifier(qualifiedName);
            if (qualifier.Length == 0)
            {
                if (import == qualifiedName || _g1599._g1603(import, qualifiedName + "."))
                {
                    return true;
                }
            }
            else if (_g1599._g1603(import, qualifier + "."))
            {
                return true;
            }
        }
        else if ((import.Length > 0) && _g1599._g1604(qualifiedName, "." + name))
        {
            string qualifier = GetQualifier(qualifiedName);
            if (qualifier.Length == 0)
            {
                if (import == qualifiedName || _g1599._g1603(import, qualifiedName + "."))
                {
                    return true;
                }
            }
            else if (import == qualifier || _g1599._g1603(import, qualifier + "."))
            {
                return true;
            }
            // The dot-free lengths require import and name together to cover every other character
            // of qualifiedName: import "A.B", name "C.D" and qualifiedName "A.B.C.D" give 2 + 2 >=
            // 4.
            if (_g1599._g1603(qualifiedName, import + ".") && import.Replace(".", "").Length + name.Replace(".", "").Length >= qualifiedName.Replace(".", "").Length)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns false when the member name is judged to refer to the current type, a base type or
    /// the enclosing type, and true otherwise. An empty memberName counts as distinct.
    /// </summary>
    internal static bool IsDistinctMember(_g1758 scope, string currentType, bool isGeneric, string baseTypes, bool isTypeName, string memberName, string memberContext, _g1021 codeSource, string suffix)
    {
        if (memberName.Length == 0)
        {
            return true;
        }
        if (scope == _g1758.ClassLevel)
        {
            if (isTypeName)
            {
                if (MatchesTypeName(memberName, currentType))
                {
                    return false;
                }
                if (baseTypes.Length > 0)
                {
                    // baseTypes is a semicolon-separated list. Trimming semicolons first means a
                    // string such as ";IFoo;Bar;" has no empty entries at its ends before it is
                    // split.
                    string[] baseTypeNames = Copyright_LorriVik_g1615._g1653(baseTypes.Trim(';'), ';');
                    for (int i = 0; i < baseTypeNames.Length; i++)
                    {
                        if (MatchesTypeName(memberName, baseTypeNames[i]))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            if (memberName == _g2076._g2151 || memberName == _g2076.Copyright_LorriVik_g2150)
            {
                return false;
            }
            string typeName = "";
            string typeArguments = "";
            string memberSuffix = "";
            // The call fills typeName, typeArguments and memberSuffix. When it fails, the member
            // is treated as distinct.
            if (_g1707._g131(memberName, false, out typeName, out typeArguments, out memberSuffix))
            {
                string enclosingType = _g1254.Copyright_LorriVik_g1295;
                if (MatchesTypeName(typeName, enclosingType))
                {
                    return false;
                }
                // The argument count taken from typeArguments, and whether any were given at all,
                // are both passed on, so generic and non-generic forms of one name are judged
                // separately.
                int argumentCount = _g1477._g1528(typeArguments);
                if (_g2332._g313(typeName, argumentCount, typeArguments.Length > 0, memberContext, isGeneric))
                {
                    return false;
                }
                return true;
            }
            return true;
        }
        if (isTypeName)
        {
            if (MatchesTypeName(memberName, currentType))
            {
                return false;
            }
            if (_g2332._g313(memberName, 0, false, currentType, isGeneric))
            {
                return false;
            }
            return true;
        }
        string ownerType = "";
        string ownerTypeArguments = "";
        string ownerSuffix = "";
        // The second argument is true only for SystemAssemblyCode or CustomAssemblyCode sources.
        _g1707._g131(memberName, codeSource == _g1021.SystemAssemblyCode || codeSource == _g1021.CustomAssemblyCode, out ownerType, out ownerTypeArguments, out ownerSuffix);
        if (ownerType.Length > 0)
        {
            // A mismatch in whether a suffix is present, or in genericness, makes the member
            // distinct before any type comparison is made.
            if (ownerSuffix.Length > 0 && suffix.Length == 0)
            {
                return true;
            }
            if (ownerSuffix.Length == 0 && suffix.Length > 0)
            {
                return true;
            }
            if (isGeneric != ownerTypeArguments.Length > 0)
            {
                return true;
            }
            if (MatchesTypeName(ownerType, currentType))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Searches backwards for a dot, skipping dots that _g144._g153 flags with Round or Square, and
    /// returns the text before the one it keeps. When no dot is kept, or the kept dot is at index
    /// 0, the result is "".
    /// </summary>
    internal static string GetQualifier(string name)
    {
        int index = name.Length;
        do
        {
            index = _g1599._g1613(name, '.', index - 1);
            if (index == -1)
            {
                return "";
            }
        } while (_g144._g153(name, index, _g143.Round) || _g144._g153(name, index, _g143.Square));
        if (index > 0)
        {
            // TrimStart with an empty array removes leading whitespace.
            return name.Substring(0, index).TrimStart(new char[] { });
        }
        return "";
    }

    /// <summary>
    /// Reads the expression that ends just before position and trims it. Expressions failing the
    /// '(' check are returned unchanged.
    /// </summary>
    internal static string GetTrailingExpression(string text, int position)
    {
        string expression = _g1477._g1519(text, position - 1).Trim();
        if (_g1599._g1601(expression, '('))
        {
            int closeIndex = _g144.Copyright_LorriVik_g150(expression, 0, _g143.Round);
            // When the closing index is the last character, or a dot follows it, the whole
            // expression is kept. Otherwise only the text after it is returned, so "(Foo) bar"
            // with closeIndex 4 yields "bar".
            if (closeIndex == expression.Length - 1)
            {
                return expression;
            }
            if (expression[closeIndex + 1] == '.')
            {
                return expression;
            }
            return expression.Substring(closeIndex + 1).TrimStart(new char[] { });
        }
        return expression;
    }

    /// <summary>
    /// Read only by the System fallback in MatchesTypeName, where any single entry that matches
    /// returns true, so their order does not matter.
    /// </summary>
    private static readonly List<string> CommonSystemNamespaces = new List<string>() { "System", "System.Collections", "System.Collections.Generic", "System.ComponentModel", "System.Configuration", "System.Data", "System.Diagnostics", "System.Drawing", "System.Globalization", "System.IO", "System.Linq", "System.Management", "System.Net", "System.Reflection", "System.Resources", "System.Runtime", "System.Security", "System.Text", "System.Threading", "System.Web", "System.Xml" };
}
