/*
 * Resolves type, field and method names found in source lines against per-type member tables, and
 * copies inherited members from base types and interfaces into the current type's tables. Most
 * queries go through FindField and FindMethod. Each splits an expression into qualifier and
 * member, gathers candidates from the current and outer type or, for other qualified names, from a
 * name index, and stores every outcome in static caches keyed by the raw expression text. The
 * current type, outer type and namespace are read from _g1254, so a cached answer reflects
 * whichever type was current when it was stored, until _g1398 or _g61 clears it. Type-walking
 * helpers follow base and interface references through the type table, and the two alias methods
 * rewrite or restore aliases in a line while leaving the name in a type declaration header
 * untouched.
 */
using System.Collections.Generic;
using System;

internal static class _g1388
{
    /// <summary>
    /// Stores FindMethod results by exact expression text. Misses are stored too, as a null Method.
    /// Each entry also keeps the element-access and indexer flags, which a later hit must hand back
    /// to its caller.
    /// </summary>
    private static Dictionary<string, MethodLookupResult> methodLookupCache = new Dictionary<string, MethodLookupResult>();
    /// <summary>
    /// Same store for FindField. Local-field matches are returned before this store is read and are
    /// never written to it.
    /// </summary>
    private static Dictionary<string, FieldLookupResult> fieldLookupCache = new Dictionary<string, FieldLookupResult>();
    /// <summary>
    /// Keyed by name alone, not by current type, so an entry stored while one type is current also
    /// answers for later types until _g61 clears it. A null value records a miss.
    /// </summary>
    private static Dictionary<string, _g2223> fieldByNameCache = new Dictionary<string, _g2223>();
    /// <summary>
    /// Same scheme as fieldByNameCache, used by FindMethodByName.
    /// </summary>
    private static Dictionary<string, _g2256> methodByNameCache = new Dictionary<string, _g2256>();
    /// <summary>
    /// Used as a set, since every value added is null. Once an expression is seen to start with one
    /// of the library prefixes, later checks are answered from here. Nothing in this class clears
    /// it.
    /// </summary>
    private static Dictionary<string, string> libraryNameCache = new Dictionary<string, string>();
    /// <summary>
    /// Holds the "key-arity" strings of types already yielded by the running _g1472 enumeration. It
    /// guards the base-type walk against cycles and is cleared each time that enumeration starts.
    /// </summary>
    private static Dictionary<string, string> visitedBaseTypes = new Dictionary<string, string>();

    /// <summary>
    /// Empties the two name-only caches. Their keys omit the current type, so without this their
    /// answers carry over from one type to the next.
    /// </summary>
    internal static void _g61()
    {
        fieldByNameCache.Clear();
        methodByNameCache.Clear();
    }

    /// <summary>
    /// Empties the expression caches of FindMethod and FindField. Both also store misses, so
    /// members added later (for example by CopyInheritedMembers) stay invisible to an already
    /// cached expression until this runs.
    /// </summary>
    internal static void _g1398()
    {
        methodLookupCache.Clear();
        fieldLookupCache.Clear();
    }

    /// <summary>
    /// True when the keyword search helper finds any of Namespace, Class, Structure, Enum or
    /// Interface in the line. The result of the VB language test is passed to that helper as its
    /// last argument.
    /// </summary>
    private static bool ContainsVbTypeKeyword(string line)
    {
        bool isVb = _g1984._g1989 == CodeLanguage.VBCode;
        return Copyright_LorriVik_g1615._g1658(line, "Namespace", 0, false, isVb) > -1 || Copyright_LorriVik_g1615._g1658(line, "Class", 0, false, isVb) > -1 || Copyright_LorriVik_g1615._g1658(line, "Structure", 0, false, isVb) > -1 || Copyright_LorriVik_g1615._g1658(line, "Enum", 0, false, isVb) > -1 || Copyright_LorriVik_g1615._g1658(line, "Interface", 0, false, isVb) > -1;
    }

    /// <summary>
    /// Rewrites alias references in a line using the alias-to-target map. Namespace and enum lines,
    /// and in VB any line with a type-declaration keyword, are left untouched. For class, interface
    /// or C# struct lines only the text after the declared type name is rewritten, so the declared
    /// name itself is never replaced, even when it equals an alias.
    /// </summary>
    internal static void _g1399(ref string line, Dictionary<string, string> aliases)
    {
        // With no aliases there is nothing to rewrite, and the keyword scans below are skipped.
        if (aliases.Count == 0)
            return;
        if (_g1984.Copyright_LorriVik_g1990 == CodeLanguage.VBCode)
        {
            if (ContainsVbTypeKeyword(line))
            {
                return;
            }
        }
        else
        {
            // Only C# skips namespace lines here. Other non-VB languages go on to the enum, class
            // and interface checks.
            if (_g1984.Copyright_LorriVik_g1990 == CodeLanguage.CSharpCode && Copyright_LorriVik_g1615._g1658(line, "namespace", 0, false, true) > -1)
            {
                return;
            }
            // An enum line is returned unchanged in every non-VB language.
            if (Copyright_LorriVik_g1615._g1658(line, "enum", 0, false, true) > -1)
            {
                return;
            }
            string keyword = "";
            // Keywords are tried in the order class, interface, then struct (C# only). The first
            // one found decides where the declared name begins.
            int keywordIndex = Copyright_LorriVik_g1615._g1658(line, "class", 0, false, true);
            if (keywordIndex > -1)
            {
                keyword = "class";
            }
            else
            {
                keywordIndex = Copyright_LorriVik_g1615._g1658(line, "interface", 0, false, true);
                if (keywordIndex > -1)
                {
                    keyword = "interface";
                }
                else if (_g1984.Copyright_LorriVik_g1990 == CodeLanguage.CSharpCode)
                {
                    keywordIndex = Copyright_LorriVik_g1615._g1658(line, "struct", 0, false, true);
                    if (keywordIndex > -1)
                        keyword = "struct";
                }
            }
            if (keywordIndex > -1)
            {
                // The declared name is read by _g887._g897 from the text right after the keyword
                // and then located again from that point, so the header ends just after it. For
                // example, in "class Foo : Bar" the header is "class Foo" and only " : Bar" is
                // rewritten.
                int nameStart = keywordIndex + keyword.Length;
                if (nameStart < line.Length)
                {
                    string typeName = _g887._g897(line.Substring(nameStart));
                    if (typeName.Length > 0)
                    {
                        int typeNameIndex = _g1599.Copyright_LorriVik_g1605(line, typeName, nameStart);
                        int headerEnd = typeNameIndex + typeName.Length;
                        // If the name runs to the end of the line there is nothing after it to
                        // rewrite, and the line stays as it was.
                        if (headerEnd < line.Length)
                        {
                            string header = line.Substring(0, headerEnd);
                            string rest = line.Substring(headerEnd);
                            // For each alias, its "alias::" form is first turned into "alias." and
                            // then the alias is replaced by its mapped target. The two steps must
                            // run in this order, so that "A::X" ends up as the target followed by
                            // ".X".
                            foreach (string alias in aliases.Keys)
                            {
                                Copyright_LorriVik_g1615._g1647(ref rest, alias + "::", alias + ".", true, false, true);
                                Copyright_LorriVik_g1615._g1647(ref rest, alias, aliases[alias], true, false, true);
                            }
                            line = header + rest;
                        }
                    }
                }
                // A declaration line always returns here, whether or not anything was rewritten.
                // It never reaches the whole-line loop below.
                return;
            }
        }
        // An ordinary line gets the same two-step replacement over its whole text.
        foreach (string alias in aliases.Keys)
        {
            Copyright_LorriVik_g1615._g1647(ref line, alias + "::", alias + ".", true, false, true);
            Copyright_LorriVik_g1615._g1647(ref line, alias, aliases[alias], true, false, true);
        }
    }

    /// <summary>
    /// Reverse of the method above: each mapped target is turned back into its alias name.
    /// Namespace, enum and type-declaration lines are handled the same way, so a declared type name
    /// is never touched.
    /// </summary>
    internal static void Copyright_LorriVik_g1400(ref string line, Dictionary<string, string> aliases)
    {
        if (aliases.Count == 0)
            return;
        if (_g1984._g1989 == CodeLanguage.VBCode)
        {
            if (ContainsVbTypeKeyword(line))
            {
                return;
            }
        }
        else
        {
            if (_g1984._g1989 == CodeLanguage.CSharpCode && Copyright_LorriVik_g1615._g1658(line, "namespace", 0, false, true) > -1)
            {
                return;
            }
            if (Copyright_LorriVik_g1615._g1658(line, "enum", 0, false, true) > -1)
            {
                return;
            }
            string keyword = "";
            int keywordIndex = Copyright_LorriVik_g1615._g1658(line, "class", 0, false, true);
            if (keywordIndex > -1)
            {
                keyword = "class";
            }
            else
            {
                keywordIndex = Copyright_LorriVik_g1615._g1658(line, "interface", 0, false, true);
                if (keywordIndex > -1)
                {
                    keyword = "interface";
                }
                else if (_g1984._g1989 == CodeLanguage.CSharpCode)
                {
                    keywordIndex = Copyright_LorriVik_g1615._g1658(line, "struct", 0, false, true);
                    if (keywordIndex > -1)
                        keyword = "struct";
                }
            }
            if (keywordIndex > -1)
            {
                int nameStart = keywordIndex + keyword.Length;
                if (nameStart < line.Length)
                {
                    string typeName = _g887._g897(line.Substring(nameStart));
                    if (typeName.Length > 0)
                    {
                        int typeNameIndex = _g1599.Copyright_LorriVik_g1605(line, typeName, nameStart);
                        int headerEnd = typeNameIndex + typeName.Length;
                        if (headerEnd < line.Length)
                        {
                            string header = line.Substring(0, headerEnd);
                            string rest = line.Substring(headerEnd);
                            foreach (string alias in aliases.Keys)
                            {
                                // Only the target-to-alias replacement runs; this direction has no
                                // "::" step.
                                Copyright_LorriVik_g1615._g1647(ref rest, aliases[alias], alias, true, false, true);
                            }
                            line = header + rest;
                        }
                    }
                }
                return;
            }
        }
        // An ordinary line has every target replaced across its whole text.
        foreach (string alias in aliases.Keys)
        {
            Copyright_LorriVik_g1615._g1647(ref line, aliases[alias], alias, true, false, true);
        }
    }

    /// <summary>
    /// Finds the table entry for the type currently being processed. The full name must match
    /// exactly and the arity must be equal. Returns null when the table is empty, no current type
    /// name is set, or no entry matches.
    /// </summary>
    internal static _g2284 _g1402(Dictionary<string, List<_g2284>> types)
    {
        if (types.Count == 0)
            return null;
        string currentTypeName = _g1254.Copyright_LorriVik_g1295;
        if (currentTypeName.Length == 0)
            return null;
        int currentArity = _g1254._g1271;
        // The table is bucketed by the key that _g1477._g1501 derives from a name, so each lookup
        // computes that key first and then scans only its bucket.
        string key = _g1477._g1501(currentTypeName);
        if (types.ContainsKey(key))
        {
            foreach (_g2284 type in types[key])
            {
                if (type._g1776 == currentArity && type._g1864 == currentTypeName)
                    return type;
            }
        }
        return null;
    }

    /// <summary>
    /// Makes two passes over the bucket. Any entry of the right arity that passes _g1297._g1299
    /// wins over every entry that only passes the second name test, whatever their order in the
    /// list.
    /// </summary>
    internal static _g2284 _g311(string typeName, int arity, Dictionary<string, List<_g2284>> types)
    {
        if (types.Count == 0)
            return null;
        string key = _g1477._g1501(typeName);
        if (types.ContainsKey(key))
        {
            foreach (_g2284 type in types[key])
            {
                if (type._g1776 == arity && _g1297._g1299(typeName, type._g1864))
                    return type;
            }
            foreach (_g2284 type in types[key])
            {
                if (type._g1776 == arity && _g1297.Copyright_LorriVik_g1300(typeName, type._g1864))
                    return type;
            }
        }
        return null;
    }

    /// <summary>
    /// Same two-pass search; it also passes the stored full name of the match out through
    /// matchedName, which is empty on a miss.
    /// </summary>
    internal static _g2284 _g311(string typeName, int arity, Dictionary<string, List<_g2284>> types, out string matchedName, string outerTypeName, List<List<string>> typeArguments)
    {
        if (types.Count == 0)
        {
            matchedName = "";
            return null;
        }
        string key = _g1477._g1501(typeName);
        if (types.ContainsKey(key))
        {
            foreach (_g2284 type in types[key])
            {
                if (type._g1776 == arity && _g1297._g1299(typeName, type._g1864))
                {
                    matchedName = type._g1864;
                    return type;
                }
            }
            foreach (_g2284 type in types[key])
            {
                if (type._g1776 == arity && _g1297.Copyright_LorriVik_g1300(typeName, type._g1864))
                {
                    matchedName = type._g1864;
                    return type;
                }
            }
        }
        matchedName = "";
        return null;
    }

    /// <summary>
    /// Requires an exact full-name match and ignores arity. The first entry in bucket order wins.
    /// </summary>
    internal static _g2284 _g1406(string fullName, Dictionary<string, List<_g2284>> types)
    {
        if (types.Count == 0)
            return null;
        string key = _g1477._g1501(fullName);
        if (types.ContainsKey(key))
        {
            foreach (_g2284 type in types[key])
            {
                if (type._g1864 == fullName)
                    return type;
            }
        }
        return null;
    }

    /// <summary>
    /// Requires an exact full-name match and equal arity.
    /// </summary>
    internal static _g2284 _g1406(string fullName, int arity, Dictionary<string, List<_g2284>> types)
    {
        if (types.Count == 0)
            return null;
        string key = _g1477._g1501(fullName);
        if (types.ContainsKey(key))
        {
            foreach (_g2284 type in types[key])
            {
                if (type._g1776 == arity && type._g1864 == fullName)
                    return type;
            }
        }
        return null;
    }

    /// <summary>
    /// Existence test using only _g1297._g1301, with no arity check. An empty table simply gives
    /// false.
    /// </summary>
    internal static bool _g314(string typeName, Dictionary<string, List<_g2284>> types)
    {
        string key = _g1477._g1501(typeName);
        if (types.ContainsKey(key))
        {
            foreach (_g2284 type in types[key])
            {
                if (_g1297._g1301(typeName, type._g1864))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same two-pass preference as _g311, but without arity. The match is returned through
    /// foundType, which is null on false.
    /// </summary>
    internal static bool _g314(string typeName, Dictionary<string, List<_g2284>> types, out _g2284 foundType)
    {
        string key = _g1477._g1501(typeName);
        if (types.ContainsKey(key))
        {
            foreach (_g2284 type in types[key])
            {
                if (_g1297._g1299(typeName, type._g1864))
                {
                    foundType = type;
                    return true;
                }
            }
            foreach (_g2284 type in types[key])
            {
                if (_g1297.Copyright_LorriVik_g1300(typeName, type._g1864))
                {
                    foundType = type;
                    return true;
                }
            }
        }
        foundType = null;
        return false;
    }

    /// <summary>
    /// Returns the _g2288 reference list of the matching type, or null when the type is unknown. A
    /// known type can also return a null list.
    /// </summary>
    internal static List<_g1769> Copyright_LorriVik_g310(string typeName, int arity, Dictionary<string, List<_g2284>> types)
    {
        _g2284 type = _g311(typeName, arity, types);
        if (type != null)
            return type._g2288;
        return null;
    }

    /// <summary>
    /// Searches depth-first through the _g2288 references of the type and, recursively, of each
    /// referenced type. Returns true as soon as a reference's name passes _g1297._g1301 against
    /// interfaceName. A type is never reported as matching itself, and a reference that names the
    /// type being examined is not followed.
    /// </summary>
    internal static bool _g323(string typeName, int arity, string interfaceName, Dictionary<string, List<_g2284>> types)
    {
        if (typeName == interfaceName)
            return false;
        _g2284 type = _g311(typeName, arity, types);
        if (type != null && type._g2288 != null)
        {
            foreach (_g1769 reference in type._g2288)
            {
                if (_g1297._g1301(interfaceName, reference._g1772))
                    return true;
                if (reference._g1771 != typeName)
                {
                    if (_g323(reference._g1771, reference._g1776, interfaceName, types))
                        return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Performs the same recursive search over the same _g2288 lists as _g323.
    /// </summary>
    internal static bool _g309(string typeName, int arity, string interfaceName, Dictionary<string, List<_g2284>> types)
    {
        if (typeName == interfaceName)
            return false;
        _g2284 type = _g311(typeName, arity, types);
        if (type != null && type._g2288 != null)
        {
            foreach (_g1769 reference in type._g2288)
            {
                if (_g1297._g1301(interfaceName, reference._g1772))
                    return true;
                if (reference._g1771 != typeName)
                {
                    if (_g309(reference._g1771, reference._g1776, interfaceName, types))
                        return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Walks the single _g2287 chain upward. At each step the type's _g2292 flag must equal
    /// typeFlag and the reference's own flag must equal baseFlag, otherwise the result is false. A
    /// _g1297._g1301 match in either direction between the reference name and baseTypeName gives
    /// true. The recursive call passes the reference's flag as the next typeFlag, so the next
    /// type's _g2292 must agree with how it was referenced.
    /// </summary>
    internal static bool _g313(string typeName, int arity, bool typeFlag, string baseTypeName, bool baseFlag, Dictionary<string, List<_g2284>> types)
    {
        if (typeName == baseTypeName)
            return false;
        _g2284 type = _g311(typeName, arity, types);
        if (type != null && type._g2287 != null)
        {
            if (type._g2292 == typeFlag && type._g2287.Copyright_LorriVik_g1775 == baseFlag)
            {
                if (_g1297._g1301(baseTypeName, type._g2287._g1772) || _g1297._g1301(type._g2287._g1772, baseTypeName))
                    return true;
                if (type._g2287._g1771 != typeName)
                {
                    return _g313(type._g2287._g1771, type._g2287._g1776, type._g2287.Copyright_LorriVik_g1775, baseTypeName, baseFlag, types);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the _g2287 reference of the matching type, or null when the type is unknown or has
    /// none.
    /// </summary>
    internal static _g1769 _g316(string typeName, int arity, Dictionary<string, List<_g2284>> types)
    {
        _g2284 type = _g311(typeName, arity, types);
        if (type != null)
            return type._g2287;
        return null;
    }

    /// <summary>
    /// Gets the type name of an expression, first as a field and then as a method. Returns empty
    /// for library-prefixed names or when neither lookup resolves.
    /// </summary>
    internal static string Copyright_LorriVik_g130(string expression)
    {
        // A library-prefixed expression gets no type here, so both lookups are skipped.
        if (IsLibraryName(expression))
            return "";
        string fieldType;
        if (!IsNonGetterCall(expression))
        {
            fieldType = _g2332._g1456(expression);
            if (fieldType.Length > 0)
                return fieldType;
        }
        string methodType = _g2332.Copyright_LorriVik_g1455(expression);
        if (methodType.Length > 0)
            return methodType;
        return "";
    }

    /// <summary>
    /// True for dotted expressions that start with "java.lang.", "java.util." or "System.".
    /// Positive answers are remembered and negative ones are worked out again each time. Callers
    /// return empty or null as soon as this gives true.
    /// </summary>
    private static bool IsLibraryName(string expression)
    {
        if (libraryNameCache.ContainsKey(expression))
            return true;
        if (_g1599.Copyright_LorriVik_g1610(expression, '.') > -1)
        {
            if (_g1599._g1603(expression, "java.lang.") || _g1599._g1603(expression, "java.util."))
            {
                libraryNameCache.Add(expression, null);
                return true;
            }
            if (_g1599._g1603(expression, "System."))
            {
                libraryNameCache.Add(expression, null);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Splits the type of an expression into name, generic part and array part. It uses the same
    /// library exclusion and field-then-method order as the type lookup above. All three outputs
    /// are empty on false.
    /// </summary>
    internal static bool _g131(string expression, out string typeName, out string genericPart, out string arrayPart)
    {
        if (IsLibraryName(expression))
        {
            typeName = "";
            genericPart = "";
            arrayPart = "";
            return false;
        }
        // A call-shaped expression that is not a ".get" call is not tried as a field.
        if (!IsNonGetterCall(expression))
        {
            if (_g2332._g1451(expression, out typeName, out genericPart, out arrayPart))
                return true;
        }
        if (_g2332._g1449(expression, out typeName, out genericPart, out arrayPart))
            return true;
        typeName = "";
        genericPart = "";
        arrayPart = "";
        return false;
    }

    /// <summary>
    /// True when the expression ends with ")" and the text before the matching "(" fails the ".get"
    /// test of _g1599._g1604. The expression must not be empty, because its last character is read
    /// directly.
    /// </summary>
    private static bool IsNonGetterCall(string expression)
    {
        if (expression[expression.Length - 1] == ')')
        {
            // A negative index from _g144._g151 leaves the result false.
            int openIndex = _g144._g151(expression, expression.Length - 1, _g143.Round);
            if (openIndex > -1 && !_g1599._g1604(expression.Substring(0, openIndex), ".get"))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Scans the local list in order for an exact _g626 match. A name that fails _g887._g891 is
    /// never looked up.
    /// </summary>
    private static _g2223 FindLocalField(string name, List<_g2223> localFields)
    {
        if (localFields.Count > 0 && _g887._g891(name))
        {
            for (int index = 0; index < localFields.Count; index++)
            {
                if (localFields[index]._g626 == name)
                    return localFields[index];
            }
        }
        return null;
    }

    /// <summary>
    /// True when the name matches one of the given local entries.
    /// </summary>
    internal static bool _g1418(string name, List<_g2223> localFields)
    {
        _g2223 field = FindLocalField(name, localFields);
        if (field != null)
            return true;
        return false;
    }

    /// <summary>
    /// Looks up a name among the fields of the current type. If the name starts with _g2076._g2151
    /// or the other _g2076 qualifier followed by ".", only the text after that dot is compared. The
    /// full original name is still used as the cache key.
    /// </summary>
    private static _g2223 FindFieldByName(string name, Dictionary<string, List<_g2223>> fieldsByType)
    {
        if (fieldByNameCache.ContainsKey(name))
            return fieldByNameCache[name];
        if (fieldsByType.Count > 0 && _g887._g891(name))
        {
            string currentTypeName = _g1254.Copyright_LorriVik_g1295;
            if (fieldsByType.ContainsKey(currentTypeName))
            {
                string memberName;
                if (_g1599._g1603(name, _g2076._g2151 + "."))
                    memberName = name.Substring(_g2076._g2151.Length + 1);
                else if (_g1599._g1603(name, _g2076.Copyright_LorriVik_g2150 + "."))
                    memberName = name.Substring(_g2076.Copyright_LorriVik_g2150.Length + 1);
                else
                    memberName = name;
                List<_g2223> fields = fieldsByType[currentTypeName];
                for (int index = 0; index < fields.Count; index++)
                {
                    if (fields[index]._g626 == memberName)
                    {
                        fieldByNameCache.Add(name, fields[index]);
                        return fields[index];
                    }
                }
            }
        }
        // Misses are cached as well, including names that fail _g887._g891 or whose current type
        // has no table, so repeating a lookup costs one dictionary probe.
        fieldByNameCache.Add(name, (_g2223)null);
        return null;
    }

    /// <summary>
    /// Reports whether the name is a field of the current type and passes out that field's _g1872
    /// flag. The flag is false on a miss.
    /// </summary>
    internal static bool Copyright_LorriVik_g1420(string name, out bool isStatic, Dictionary<string, List<_g2223>> fieldsByType)
    {
        _g2223 field = FindFieldByName(name, fieldsByType);
        if (field != null)
        {
            isStatic = field._g1872;
            return true;
        }
        isStatic = false;
        return false;
    }

    /// <summary>
    /// Presence-only form of the lookup above.
    /// </summary>
    internal static bool Copyright_LorriVik_g1420(string name, Dictionary<string, List<_g2223>> fieldsByType)
    {
        _g2223 field = FindFieldByName(name, fieldsByType);
        if (field != null)
            return true;
        return false;
    }

    /// <summary>
    /// Returns the matched field, or null.
    /// </summary>
    internal static _g2223 _g1422(string name, Dictionary<string, List<_g2223>> fieldsByType)
    {
        _g2223 field = FindFieldByName(name, fieldsByType);
        if (field != null)
            return field;
        return null;
    }

    /// <summary>
    /// Method counterpart of FindFieldByName, with the same prefix stripping and name-only caching.
    /// Entries whose _g626 equals their _g2028 are skipped, so a member named like its own type
    /// never matches here.
    /// </summary>
    private static _g2256 FindMethodByName(string name, Dictionary<string, List<_g2256>> methodsByType)
    {
        if (methodByNameCache.ContainsKey(name))
            return methodByNameCache[name];
        if (methodsByType.Count > 0 && _g887._g891(name))
        {
            string currentTypeName = _g1254.Copyright_LorriVik_g1295;
            if (methodsByType.ContainsKey(currentTypeName))
            {
                string memberName;
                if (_g1599._g1603(name, _g2076._g2151 + "."))
                    memberName = name.Substring(_g2076._g2151.Length + 1);
                else if (_g1599._g1603(name, _g2076.Copyright_LorriVik_g2150 + "."))
                    memberName = name.Substring(_g2076.Copyright_LorriVik_g2150.Length + 1);
                else
                    memberName = name;
                List<_g2256> methods = methodsByType[currentTypeName];
                for (int index = 0; index < methods.Count; index++)
                {
                    if (methods[index]._g626 != methods[index]._g2028 && methods[index]._g626 == memberName)
                    {
                        methodByNameCache.Add(name, methods[index]);
                        return methods[index];
                    }
                }
            }
        }
        methodByNameCache.Add(name, (_g2256)null);
        return null;
    }

    /// <summary>
    /// True when the current type has a method of this name.
    /// </summary>
    internal static bool _g1423(string name, Dictionary<string, List<_g2256>> methodsByType)
    {
        _g2256 method = FindMethodByName(name, methodsByType);
        if (method != null)
            return true;
        return false;
    }

    /// <summary>
    /// True only for a matched method that has no JavaType.
    /// </summary>
    internal static bool _g1424(string name, Dictionary<string, List<_g2256>> methodsByType)
    {
        _g2256 method = FindMethodByName(name, methodsByType);
        return method != null && method.Copyright_LorriVik_g1885 == null;
    }

    /// <summary>
    /// True for a matched method with _g1014 set, the flag that makes FindMethod check a member as
    /// a property.
    /// </summary>
    internal static bool Copyright_LorriVik_g1425(string name, Dictionary<string, List<_g2256>> methodsByType)
    {
        _g2256 method = FindMethodByName(name, methodsByType);
        return method != null && method._g1014;
    }

    /// <summary>
    /// True only when the expression resolves to a field accessed plainly. Element or indexer
    /// access gives false even when the field exists.
    /// </summary>
    internal static bool _g1432(string expression, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex)
    {
        bool isElementAccess;
        bool isIndexerCall;
        _g2223 field = FindField(expression, localFields, fieldsByType, fieldIndex, out isElementAccess, out isIndexerCall);
        if (isElementAccess || isIndexerCall)
            return false;
        if (field != null)
            return true;
        return false;
    }

    /// <summary>
    /// Returns the _g2173 flag of the resolved field's JavaType. When the expression indexes the
    /// field and an element JavaType (_g2217) exists, that element's flag is used instead. False
    /// when no field resolves.
    /// </summary>
    internal static bool _g1434(string expression, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex)
    {
        bool isElementAccess;
        bool isIndexerCall;
        _g2223 field = FindField(expression, localFields, fieldsByType, fieldIndex, out isElementAccess, out isIndexerCall);
        if (field != null)
        {
            if (isElementAccess && field.Copyright_LorriVik_g2240._g2217 != null)
                return field.Copyright_LorriVik_g2240._g2217._g2173;
            return field.Copyright_LorriVik_g2240._g2173;
        }
        return false;
    }

    /// <summary>
    /// Makes the same _g2173 test as _g1434, but also requires _g2161 to be clear, and falls back
    /// to the method table when no field resolves. For an indexed method result, the _g2161 test is
    /// made on the method's own JavaType. A method without a JavaType gives false.
    /// </summary>
    internal static bool _g108(string expression, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex)
    {
        bool isElementAccess;
        bool isIndexerCall;
        _g2223 field = FindField(expression, localFields, fieldsByType, fieldIndex, out isElementAccess, out isIndexerCall);
        if (field != null)
        {
            if (isElementAccess && field.Copyright_LorriVik_g2240._g2217 != null)
                return field.Copyright_LorriVik_g2240._g2217._g2173 && !field.Copyright_LorriVik_g2240._g2217._g2161;
            return field.Copyright_LorriVik_g2240._g2173 && !field.Copyright_LorriVik_g2240._g2161;
        }
        _g2256 method = FindMethod(expression, methodsByType, methodIndex, true, out isElementAccess, out isIndexerCall);
        if (method != null && method.Copyright_LorriVik_g1885 != null)
        {
            if (isElementAccess && method.Copyright_LorriVik_g1885._g2217 != null)
                return method.Copyright_LorriVik_g1885._g2217._g2173 && !method.Copyright_LorriVik_g1885._g2161;
            return method.Copyright_LorriVik_g1885._g2173 && !method.Copyright_LorriVik_g1885._g2161;
        }
        return false;
    }

    /// <summary>
    /// Succeeds only for a plain, non-indexed match with _g1014 set. It returns that member's
    /// _g2263 flag and the _g2154 name of its JavaType. Both outputs keep their empty defaults on
    /// failure.
    /// </summary>
    internal static bool _g106(string expression, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex, out bool propertyFlag, out string returnTypeName)
    {
        propertyFlag = false;
        returnTypeName = "";
        bool isElementAccess;
        bool isIndexerCall;
        _g2256 method = FindMethod(expression, methodsByType, methodIndex, true, out isElementAccess, out isIndexerCall);
        if (isElementAccess || isIndexerCall)
            return false;
        // Matches that do not have _g1014 set leave the outputs at their defaults.
        if (method != null && method._g1014)
        {
            propertyFlag = method._g2263;
            returnTypeName = method.Copyright_LorriVik_g1885._g2154;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same test, without outputs.
    /// </summary>
    internal static bool _g106(string expression, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex)
    {
        bool isElementAccess;
        bool isIndexerCall;
        _g2256 method = FindMethod(expression, methodsByType, methodIndex, true, out isElementAccess, out isIndexerCall);
        if (isElementAccess || isIndexerCall)
            return false;
        if (method != null && method._g1014)
            return true;
        return false;
    }

    /// <summary>
    /// Same test, returning only the _g2263 flag.
    /// </summary>
    internal static bool _g106(string expression, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex, out bool propertyFlag)
    {
        propertyFlag = false;
        bool isElementAccess;
        bool isIndexerCall;
        _g2256 method = FindMethod(expression, methodsByType, methodIndex, true, out isElementAccess, out isIndexerCall);
        if (isElementAccess || isIndexerCall)
            return false;
        if (method != null && method._g1014)
        {
            propertyFlag = method._g2263;
            return true;
        }
        return false;
    }

    /// <summary>
    /// True for a plain, non-indexed match with _g1012 set.
    /// </summary>
    internal static bool _g1443(string expression, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex)
    {
        bool isElementAccess;
        bool isIndexerCall;
        _g2256 method = FindMethod(expression, methodsByType, methodIndex, true, out isElementAccess, out isIndexerCall);
        if (isElementAccess || isIndexerCall)
            return false;
        if (method != null && method._g1012)
            return true;
        return false;
    }

    /// <summary>
    /// Joins the three parts that _g1449 yields. For example, name "List", generic "&lt;String&gt;"
    /// and array "[]" give "List&lt;String&gt;[]". Returns empty when no method resolves.
    /// </summary>
    internal static string _g1444(string expression, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex)
    {
        string typeName, genericPart, arrayPart;
        if (_g1449(expression, out typeName, out genericPart, out arrayPart, methodsByType, methodIndex))
            return typeName + genericPart + arrayPart;
        return "";
    }

    /// <summary>
    /// Returns the generic argument at argumentIndex of the expression's type, which _g1477._g1494
    /// takes from the generic part. Because of short-circuit evaluation, the field reading wins
    /// over the method reading.
    /// </summary>
    internal static string Copyright_LorriVik_g1445(string expression, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex, int argumentIndex)
    {
        if (expression.Length == 0)
            return "";
        string typeName, genericPart, arrayPart;
        if (_g1451(expression, out typeName, out genericPart, out arrayPart, localFields, fieldsByType, fieldIndex) || _g1449(expression, out typeName, out genericPart, out arrayPart, methodsByType, methodIndex))
            return _g1477._g1494(genericPart, argumentIndex);
        return "";
    }

    /// <summary>
    /// Same lookup, returning the whole generic part instead of one argument.
    /// </summary>
    internal static string Copyright_LorriVik_g1445(string expression, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex)
    {
        if (expression.Length == 0)
            return "";
        string typeName, genericPart, arrayPart;
        if (_g1451(expression, out typeName, out genericPart, out arrayPart, localFields, fieldsByType, fieldIndex) || _g1449(expression, out typeName, out genericPart, out arrayPart, methodsByType, methodIndex))
            return genericPart;
        return "";
    }

    /// <summary>
    /// Same as the indexed generic-argument lookup above, but it reads the JavaType's alternate
    /// name and generic fields through the two alternate helpers. It also rejects library-prefixed
    /// expressions up front.
    /// </summary>
    internal static string _g1447(string expression, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex, int argumentIndex)
    {
        if (expression.Length == 0)
            return "";
        if (IsLibraryName(expression))
            return "";
        string typeName, genericPart, arrayPart;
        if (TryGetFieldAlternateType(expression, out typeName, out genericPart, out arrayPart, localFields, fieldsByType, fieldIndex) || TryGetMethodAlternateType(expression, out typeName, out genericPart, out arrayPart, methodsByType, methodIndex))
            return _g1477._g1494(genericPart, argumentIndex);
        return "";
    }

    /// <summary>
    /// Resolves the type of a method expression as name, generic and array parts. The method's
    /// JavaType gives the defaults, which are then narrowed in one of three ways: to an element
    /// type for indexed access, to what _g1477 resolves when _g1881 is not negative, or to the
    /// owner's generic argument at position _g632 for dotted expressions. A failed narrowing keeps
    /// the declared parts, and the result is true whenever a method with a JavaType is found.
    /// </summary>
    internal static bool _g1449(string expression, out string typeName, out string genericPart, out string arrayPart, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex)
    {
        typeName = "";
        genericPart = "";
        arrayPart = "";
        bool isElementAccess;
        bool isIndexerCall;
        _g2256 method = FindMethod(expression, methodsByType, methodIndex, true, out isElementAccess, out isIndexerCall);
        if (method != null && method.Copyright_LorriVik_g1885 != null)
        {
            typeName = method.Copyright_LorriVik_g1885._g2154;
            genericPart = method.Copyright_LorriVik_g1885._g2159;
            arrayPart = method.Copyright_LorriVik_g1885._g1763;
            if (isElementAccess || isIndexerCall)
            {
                string elementName, elementGeneric, elementArray;
                if (TryGetElementType(method.Copyright_LorriVik_g1885, expression, isIndexerCall, out elementName, out elementGeneric, out elementArray))
                {
                    typeName = elementName;
                    genericPart = elementGeneric;
                    arrayPart = elementArray;
                }
            }
            else if (method.Copyright_LorriVik_g1885._g1881 > -1)
            {
                // Reached only for non-indexed access.
                string resolvedName, resolvedGeneric, resolvedArray;
                if (_g1477.Copyright_LorriVik_g1515(expression, method.Copyright_LorriVik_g1885, out resolvedName, out resolvedGeneric, out resolvedArray))
                {
                    typeName = resolvedName;
                    genericPart = resolvedGeneric;
                    arrayPart = resolvedArray;
                }
            }
            else if (method.Copyright_LorriVik_g1885._g632 > -1 && _g1599.Copyright_LorriVik_g1610(expression, '.') > -1)
            {
                // Only a dotted expression has an owner. _g1297 extracts the owner text, and
                // _g1477._g1493 picks that owner's type argument at index _g632.
                string ownerName = _g1297.Copyright_LorriVik_g1305(expression);
                string argumentName, argumentGeneric, argumentArray;
                if (_g1477._g1493(ownerName, method.Copyright_LorriVik_g1885._g632, out argumentName, out argumentGeneric, out argumentArray))
                {
                    typeName = argumentName;
                    genericPart = argumentGeneric;
                    arrayPart = argumentArray;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same as _g1449, except that name and generic part start from the JavaType's alternate pair.
    /// A JavaType with an empty _g2154 counts as not found. Narrowing still reads the primary
    /// fields, so an indexed or resolved result replaces the alternate parts.
    /// </summary>
    private static bool TryGetMethodAlternateType(string expression, out string typeName, out string genericPart, out string arrayPart, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex)
    {
        typeName = "";
        genericPart = "";
        arrayPart = "";
        bool isElementAccess;
        bool isIndexerCall;
        _g2256 method = FindMethod(expression, methodsByType, methodIndex, true, out isElementAccess, out isIndexerCall);
        if (method != null && method.Copyright_LorriVik_g1885 != null && method.Copyright_LorriVik_g1885._g2154.Length > 0)
        {
            typeName = method.Copyright_LorriVik_g1885.Copyright_LorriVik_g2155;
            genericPart = method.Copyright_LorriVik_g1885.Copyright_LorriVik_g2160;
            arrayPart = method.Copyright_LorriVik_g1885._g1763;
            if (isElementAccess || isIndexerCall)
            {
                string elementName, elementGeneric, elementArray;
                if (TryGetElementType(method.Copyright_LorriVik_g1885, expression, isIndexerCall, out elementName, out elementGeneric, out elementArray))
                {
                    typeName = elementName;
                    genericPart = elementGeneric;
                    arrayPart = elementArray;
                }
            }
            else if (method.Copyright_LorriVik_g1885._g1881 > -1)
            {
                string resolvedName, resolvedGeneric, resolvedArray;
                if (_g1477.Copyright_LorriVik_g1515(expression, method.Copyright_LorriVik_g1885, out resolvedName, out resolvedGeneric, out resolvedArray))
                {
                    typeName = resolvedName;
                    genericPart = resolvedGeneric;
                    arrayPart = resolvedArray;
                }
            }
            else if (method.Copyright_LorriVik_g1885._g632 > -1 && _g1599.Copyright_LorriVik_g1610(expression, '.') > -1)
            {
                string ownerName = _g1297.Copyright_LorriVik_g1305(expression);
                string argumentName, argumentGeneric, argumentArray;
                if (_g1477._g1493(ownerName, method.Copyright_LorriVik_g1885._g632, out argumentName, out argumentGeneric, out argumentArray))
                {
                    typeName = argumentName;
                    genericPart = argumentGeneric;
                    arrayPart = argumentArray;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Works out the type produced by indexing a value of the given JavaType. A set _g2161 flag
    /// returns the type itself without its array part. Otherwise a non-empty generic part yields
    /// its element type through _g1477._g1483, nested as deep as the trailing brackets go, or false
    /// if that element is empty. Otherwise, for an indexer call on a type with _g2173 set, the
    /// result type comes from _g2175 or from the first overload whose _g627 equals the argument
    /// count.
    /// </summary>
    private static bool TryGetElementType(CSharpToJavaConverter.JavaType typeInfo, string expression, bool isIndexerCall, out string typeName, out string genericPart, out string arrayPart)
    {
        if (typeInfo._g2161)
        {
            typeName = typeInfo._g2154;
            genericPart = typeInfo._g2159;
            arrayPart = "";
            return true;
        }
        if (typeInfo._g2159.Length > 0)
        {
            string elementType = _g1477._g1483(typeInfo._g2159);
            if (elementType.Length > 0)
            {
                try
                {
                    // Depth is 1 plus the number of "][" joins in the text that starts at the
                    // bracket _g144._g152 returns. For example, text "[i][j]" gives depth 2.
                    int depth = 1;
                    if (_g1599._g1602(expression, ']'))
                    {
                        int bracketStart = _g144._g152(expression, expression.Length - 1, _g143.Square);
                        if (bracketStart > -1)
                        {
                            string bracketText = expression.Substring(bracketStart);
                            depth = 1 + Copyright_LorriVik_g1615.Copyright_LorriVik_g1675(bracketText, "][", false);
                        }
                    }
                    // At depth 1 the element type is split by the VB parser or the other parser,
                    // according to the selected language.
                    if (depth == 1)
                    {
                        if (_g1984._g1989 == CodeLanguage.VBCode)
                            _g1477._g1486(elementType, out typeName, out genericPart, out arrayPart);
                        else
                            _g1477.Copyright_LorriVik_g1485(elementType, out typeName, out genericPart, out arrayPart);
                    }
                    else
                    {
                        typeName = "";
                        genericPart = "";
                        arrayPart = "";
                        string currentType = elementType;
                        // Each further level peels off one layer. An array part is dropped by
                        // keeping name plus generic part, a generic part is replaced by its own
                        // element type, and a plain type stops the walk early, keeping the last
                        // split.
                        for (int level = 1; level <= depth; level++)
                        {
                            if (_g1984._g1989 == CodeLanguage.VBCode)
                                _g1477._g1486(currentType, out typeName, out genericPart, out arrayPart);
                            else
                                _g1477.Copyright_LorriVik_g1485(currentType, out typeName, out genericPart, out arrayPart);
                            if (level < depth)
                            {
                                if (arrayPart.Length > 0)
                                    currentType = typeName + genericPart;
                                else if (genericPart.Length > 0)
                                    currentType = _g1477._g1483(genericPart);
                                else
                                    break;
                            }
                        }
                    }
                    // Returns true even when the walk stopped early.
                    return true;
                }
                catch
                {
                    // Any exception while parsing falls back to the raw element type, with empty
                    // generic and array parts, and is still reported as success.
                    typeName = elementType;
                    genericPart = "";
                    arrayPart = "";
                    return true;
                }
            }
        }
        else if (isIndexerCall && typeInfo._g2173)
        {
            string argumentText;
            // The argument text is read from inside the final bracket pair: square brackets when
            // the expression ends with "]", round brackets otherwise.
            if (expression[expression.Length - 1] == ']')
            {
                int openIndex = _g144._g151(expression, expression.Length - 1, _g143.Square);
                argumentText = _g144.Copyright_LorriVik_g145(expression, openIndex, _g143.Square).Trim();
            }
            else
            {
                int openIndex = _g144._g151(expression, expression.Length - 1, _g143.Round);
                argumentText = _g144.Copyright_LorriVik_g145(expression, openIndex, _g143.Round).Trim();
            }
            // An empty argument list matches no indexer.
            if (argumentText.Length > 0)
            {
                if (typeInfo.Copyright_LorriVik_g2175 != null)
                {
                    typeName = typeInfo.Copyright_LorriVik_g2175._g2154;
                    genericPart = typeInfo.Copyright_LorriVik_g2175._g2159;
                    arrayPart = typeInfo.Copyright_LorriVik_g2175._g1763;
                    return true;
                }
                // Arguments are counted by splitting on ",". For example, "a, b" gives 2, which
                // selects the first overload whose _g627 is 2; that overload's _g631 becomes the
                // type name.
                string[] arguments = Copyright_LorriVik_g1615._g1653(argumentText, ',');
                foreach (Copyright_LorriVik_g625 overload in typeInfo._g2033)
                {
                    if (overload._g627 == arguments.Length)
                    {
                        typeName = overload._g631;
                        genericPart = "";
                        arrayPart = "";
                        return true;
                    }
                }
            }
        }
        typeName = "";
        genericPart = "";
        arrayPart = "";
        return false;
    }

    /// <summary>
    /// Returns the resolved field for a plain access only. Indexed or indexer access gives null.
    /// </summary>
    internal static _g2223 Copyright_LorriVik_g1450(string expression, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex)
    {
        bool isElementAccess;
        bool isIndexerCall;
        _g2223 field = FindField(expression, localFields, fieldsByType, fieldIndex, out isElementAccess, out isIndexerCall);
        if (isElementAccess || isIndexerCall)
            return null;
        if (field != null)
            return field;
        return null;
    }

    /// <summary>
    /// Field counterpart of _g1449. The field's JavaType parts are the defaults, narrowed to an
    /// element type for indexed access or to the owner's generic argument at _g632 for dotted
    /// names. After a successful element narrowing the indexer flag is cleared, so
    /// AdjustStringIndexerType only turns a string into char when the index was not resolved
    /// another way.
    /// </summary>
    internal static bool _g1451(string expression, out string typeName, out string genericPart, out string arrayPart, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex)
    {
        typeName = "";
        genericPart = "";
        arrayPart = "";
        bool isElementAccess;
        bool isIndexerCall;
        _g2223 field = FindField(expression, localFields, fieldsByType, fieldIndex, out isElementAccess, out isIndexerCall);
        if (field != null)
        {
            typeName = field.Copyright_LorriVik_g2240._g2154;
            genericPart = field.Copyright_LorriVik_g2240._g2159;
            arrayPart = field.Copyright_LorriVik_g2240._g1763;
            if (isElementAccess || isIndexerCall)
            {
                string elementName, elementGeneric, elementArray;
                if (TryGetElementType(field.Copyright_LorriVik_g2240, expression, isIndexerCall, out elementName, out elementGeneric, out elementArray))
                {
                    typeName = elementName;
                    genericPart = elementGeneric;
                    arrayPart = elementArray;
                    isIndexerCall = false;
                }
            }
            else if (field.Copyright_LorriVik_g2240._g632 > -1 && _g1599.Copyright_LorriVik_g1610(expression, '.') > -1)
            {
                string ownerName = _g1297.Copyright_LorriVik_g1305(expression);
                string argumentName, argumentGeneric, argumentArray;
                if (_g1477._g1493(ownerName, field.Copyright_LorriVik_g2240._g632, out argumentName, out argumentGeneric, out argumentArray))
                {
                    typeName = argumentName;
                    genericPart = argumentGeneric;
                    arrayPart = argumentArray;
                }
            }
            AdjustStringIndexerType(ref typeName, arrayPart, expression, isIndexerCall);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Alternate-pair version of _g1451, mirroring TryGetMethodAlternateType. The first two parts
    /// start from the JavaType's alternate name and generic fields.
    /// </summary>
    private static bool TryGetFieldAlternateType(string expression, out string typeName, out string genericPart, out string arrayPart, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex)
    {
        typeName = "";
        genericPart = "";
        arrayPart = "";
        bool isElementAccess;
        bool isIndexerCall;
        _g2223 field = FindField(expression, localFields, fieldsByType, fieldIndex, out isElementAccess, out isIndexerCall);
        if (field != null)
        {
            typeName = field.Copyright_LorriVik_g2240.Copyright_LorriVik_g2155;
            genericPart = field.Copyright_LorriVik_g2240.Copyright_LorriVik_g2160;
            arrayPart = field.Copyright_LorriVik_g2240._g1763;
            if (isElementAccess || isIndexerCall)
            {
                string elementName, elementGeneric, elementArray;
                if (TryGetElementType(field.Copyright_LorriVik_g2240, expression, isIndexerCall, out elementName, out elementGeneric, out elementArray))
                {
                    typeName = elementName;
                    genericPart = elementGeneric;
                    arrayPart = elementArray;
                    isIndexerCall = false;
                }
            }
            else if (field.Copyright_LorriVik_g2240._g632 > -1 && _g1599.Copyright_LorriVik_g1610(expression, '.') > -1)
            {
                string ownerName = _g1297.Copyright_LorriVik_g1305(expression);
                string argumentName, argumentGeneric, argumentArray;
                if (_g1477._g1493(ownerName, field.Copyright_LorriVik_g2240._g632, out argumentName, out argumentGeneric, out argumentArray))
                {
                    typeName = argumentName;
                    genericPart = argumentGeneric;
                    arrayPart = argumentArray;
                }
            }
            AdjustStringIndexerType(ref typeName, arrayPart, expression, isIndexerCall);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Indexing a string gives a char. When an indexer call remains and there is no array part, a
    /// type that _g1707 classifies as String is replaced by the char name _g1707 produces.
    /// </summary>
    private static void AdjustStringIndexerType(ref string typeName, string arrayPart, string expression, bool isIndexerCall)
    {
        if (isIndexerCall && arrayPart.Length == 0 && _g1707._g1742(typeName) == PrimitiveType.String)
            typeName = _g1707.Copyright_LorriVik_g1745(PrimitiveType.Char);
    }

    /// <summary>
    /// True for a match without _g1872 set. Arguments are not checked, so any member with the name
    /// counts, and element or indexer access does not block the match.
    /// </summary>
    internal static bool _g1452(string expression, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex)
    {
        bool isElementAccess;
        bool isIndexerCall;
        _g2256 method = FindMethod(expression, methodsByType, methodIndex, false, out isElementAccess, out isIndexerCall);
        return method != null && !method._g1872;
    }

    /// <summary>
    /// Returns only the type name, without generic or array part.
    /// </summary>
    internal static string Copyright_LorriVik_g1455(string expression, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex)
    {
        string typeName, genericPart, arrayPart;
        if (_g1449(expression, out typeName, out genericPart, out arrayPart, methodsByType, methodIndex))
            return typeName;
        return "";
    }

    /// <summary>
    /// Field version; returns only the type name.
    /// </summary>
    internal static string _g1456(string expression, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex)
    {
        string typeName, genericPart, arrayPart;
        if (_g1451(expression, out typeName, out genericPart, out arrayPart, localFields, fieldsByType, fieldIndex))
            return typeName;
        return "";
    }

    /// <summary>
    /// Method name match without argument checks. Indexed forms give false.
    /// </summary>
    internal static bool _g1461(string name, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex)
    {
        bool isElementAccess;
        bool isIndexerCall;
        _g2256 method = FindMethod(name, methodsByType, methodIndex, false, out isElementAccess, out isIndexerCall);
        if (isElementAccess || isIndexerCall)
            return false;
        if (method != null)
            return true;
        return false;
    }

    /// <summary>
    /// Same as above, also requiring _g1014.
    /// </summary>
    internal static bool _g1462(string name, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex)
    {
        bool isElementAccess;
        bool isIndexerCall;
        _g2256 method = FindMethod(name, methodsByType, methodIndex, false, out isElementAccess, out isIndexerCall);
        if (isElementAccess || isIndexerCall)
            return false;
        return method != null && method._g1014;
    }

    /// <summary>
    /// Decides the _g2179 flag for the leading operand of an expression, which _g1477 extracts with
    /// argument -1. If the operand does not span the whole expression, the character after it must
    /// be "|", or the answer is false. A parenthesised cast whose type name passes _g1984._g83
    /// gives true. Otherwise the field and then the method is looked up, and last of all a dotted
    /// name under an import or alias counts as true.
    /// </summary>
    internal static bool _g128(string expression, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex, Dictionary<string, List<string>> importsByType, Dictionary<string, string> aliases)
    {
        string target = _g1477.Copyright_LorriVik_g1520(expression, -1).Trim();
        if (target.Length == 0)
            return false;
        if (target.Length < expression.Length)
        {
            int targetEnd = target.Length;
            char nextChar = Copyright_LorriVik_g1615._g1679(expression, targetEnd);
            if (nextChar != '|')
                return false;
        }
        bool isElementAccess, isIndexerCall;
        if (_g1599._g1601(target, '('))
        {
            // The closing parenthesis must not be the last character, so "(T)x" is checked as a
            // cast while "(x)" is not.
            int closeIndex = _g144.Copyright_LorriVik_g150(target, 0, _g143.Round);
            if (closeIndex > -1 && closeIndex != target.Length - 1)
            {
                string castType = _g144.Copyright_LorriVik_g145(target, 0, closeIndex).Trim();
                if (_g887._g891(castType) && _g1984._g83(castType))
                    return true;
            }
        }
        _g2223 field = FindField(target, localFields, fieldsByType, fieldIndex, out isElementAccess, out isIndexerCall);
        if (field != null)
        {
            // For indexed access the flag is read from the element JavaType when one exists.
            if (isElementAccess && field.Copyright_LorriVik_g2240._g2217 != null)
                return field.Copyright_LorriVik_g2240._g2217._g2179;
            return field.Copyright_LorriVik_g2240._g2179;
        }
        _g2256 method = FindMethod(target, methodsByType, methodIndex, true, out isElementAccess, out isIndexerCall);
        if (method != null && method.Copyright_LorriVik_g1885 != null)
        {
            if (isElementAccess && method.Copyright_LorriVik_g1885._g2217 != null)
                return method.Copyright_LorriVik_g1885._g2217._g2179;
            return method.Copyright_LorriVik_g1885._g2179;
        }
        if (IsImportedTypeReference(target, importsByType, aliases))
            return true;
        return false;
    }

    /// <summary>
    /// For a plain field access, returns the field's _g2233 flag. When no field resolves, a dotted
    /// name under one of the current type's imports or an alias gives true.
    /// </summary>
    internal static bool _g1467(string name, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex, Dictionary<string, List<string>> importsByType, Dictionary<string, string> aliases)
    {
        bool isElementAccess;
        bool isIndexerCall;
        _g2223 field = FindField(name, localFields, fieldsByType, fieldIndex, out isElementAccess, out isIndexerCall);
        if (isElementAccess || isIndexerCall)
            return false;
        if (field != null)
            return field._g2233;
        if (IsImportedTypeReference(name, importsByType, aliases))
            return true;
        return false;
    }

    /// <summary>
    /// True when the dotted name lies under one of the current type's imports or under an alias
    /// key. The import text plus "." must occur in the name, and the position _g1613 reports for
    /// "." must equal the end of that import text. Library-prefixed names are rejected first.
    /// </summary>
    private static bool IsImportedTypeReference(string name, Dictionary<string, List<string>> importsByType, Dictionary<string, string> aliases)
    {
        if (_g1599.Copyright_LorriVik_g1610(name, '.') == -1)
            return false;
        if (IsLibraryName(name))
            return false;
        if (_g887._g891(name))
        {
            bool ignoreCase = false;
            string currentTypeName = _g1254.Copyright_LorriVik_g1295;
            if (importsByType.ContainsKey(currentTypeName))
            {
                List<string> imports = importsByType[currentTypeName];
                for (int index = 0; index < imports.Count; index++)
                {
                    int prefixIndex = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(name, imports[index] + ".", 0, false, !ignoreCase);
                    if (prefixIndex > -1 && _g1599._g1613(name, '.') == prefixIndex + imports[index].Length)
                        return true;
                }
            }
            // Aliases are compared in their _g1501 key form, not as raw text.
            foreach (string alias in aliases.Keys)
            {
                string aliasKey = _g1477._g1501(alias);
                int prefixIndex = Copyright_LorriVik_g1615.Copyright_LorriVik_g1655(name, aliasKey + ".", 0, false, !ignoreCase);
                if (prefixIndex > -1 && _g1599._g1613(name, '.') == prefixIndex + aliasKey.Length)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Decides whether a member lookup may use the current and outer type tables. With no members
    /// it returns false. An unqualified name, the two _g2076 qualifiers and the current or outer
    /// type name are accepted directly. Otherwise the qualifier's type is resolved through _g1707
    /// into qualifierType. It is accepted when it equals the current type, when the current type
    /// starts with it plus ".", or when it passes _g1297._g1301. Callers reuse that resolved type
    /// instead of resolving it again.
    /// </summary>
    private static bool IsAccessibleQualifier(bool isQualified, string qualifier, bool hasMembers, ref string qualifierType)
    {
        if (hasMembers)
        {
            if (!isQualified)
                return true;
            if (qualifier == _g2076._g2151)
                return true;
            if (qualifier == _g2076.Copyright_LorriVik_g2150)
                return true;
            if (IsCurrentTypeName(qualifier))
                return true;
            if (IsCurrentOuterTypeName(qualifier))
                return true;
            qualifierType = _g1707.Copyright_LorriVik_g130(qualifier, false);
            if (qualifierType.Length == 0)
                return false;
            string currentTypeName = _g1254.Copyright_LorriVik_g1295;
            if (qualifierType == currentTypeName)
                return true;
            // For example, a current type "Outer.Inner" is reached through qualifier type "Outer".
            if (_g1599.Copyright_LorriVik_g1610(currentTypeName, '.') > -1 && _g1599._g1603(currentTypeName, qualifierType + "."))
                return true;
            if (_g1297._g1301(qualifierType, currentTypeName))
                return true;
        }
        return false;
    }

    /// <summary>
    /// True when the qualifier equals the full current type name, or when the current name is
    /// dotted and passes the _g1604 test against "." plus the qualifier.
    /// </summary>
    private static bool IsCurrentTypeName(string qualifier)
    {
        string currentTypeName = _g1254.Copyright_LorriVik_g1295;
        return qualifier == currentTypeName || _g1599.Copyright_LorriVik_g1610(currentTypeName, '.') > -1 && _g1599._g1604(currentTypeName, "." + qualifier);
    }

    /// <summary>
    /// Same check against the outer type name from _g1254._g1296.
    /// </summary>
    private static bool IsCurrentOuterTypeName(string qualifier)
    {
        string outerTypeName = _g1254._g1296;
        return qualifier == outerTypeName || _g1599.Copyright_LorriVik_g1610(outerTypeName, '.') > -1 && _g1599._g1604(outerTypeName, "." + qualifier);
    }

    /// <summary>
    /// Finds the method or property an expression refers to. _g1022._g1026 splits the expression
    /// into member name, qualifier and element-access flag. An accessible qualifier searches the
    /// current type and then its outer type. Any other qualified name searches the name index and
    /// matches the qualifier's type against each candidate's owner _g2227. With checkArguments set,
    /// _g1022._g1027 must accept the expression for the candidate, and it also reports whether the
    /// expression is an indexer call.
    /// </summary>
    private static _g2256 FindMethod(string expression, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex, bool checkArguments, out bool isElementAccess, out bool isIndexerCall)
    {
        isElementAccess = false;
        isIndexerCall = false;
        if (expression.Length == 0)
            return null;
        if (IsLibraryName(expression))
            return null;
        // The key is taken before _g1026 can rewrite the expression through ref, so cache hits
        // match the caller's original text.
        string cacheKey = expression;
        if (methodLookupCache.ContainsKey(cacheKey))
        {
            isElementAccess = methodLookupCache[cacheKey].IsElementAccess;
            isIndexerCall = methodLookupCache[cacheKey].IsIndexerCall;
            return methodLookupCache[cacheKey].Method;
        }
        string memberName;
        bool isQualified;
        string qualifier;
        _g1022._g1026(ref expression, out memberName, out qualifier, out isQualified, out isElementAccess);
        // An empty member name returns without caching.
        if (memberName.Length == 0)
            return null;
        bool allowStatic = false;
        bool hasLocalMatch = false;
        bool matchAccessorNames = true;
        string qualifierType = null;
        if (IsAccessibleQualifier(isQualified, qualifier, methodsByType != null && methodsByType.Count > 0, ref qualifierType))
        {
            List<_g2256> candidates = new List<_g2256>();
            bool onlyStatic = false;
            string typeKey = _g1254.Copyright_LorriVik_g1295;
            if (methodsByType.ContainsKey(typeKey))
                candidates.AddRange(methodsByType[typeKey]);
            // When the _g1254 value tested here is 0, the outer key is the bare outer name.
            // Otherwise it is the namespace _g1254._g1293, then ".", then that name.
            string outerName = _g1254.Copyright_LorriVik_g1290;
            if (outerName.Length > 0)
            {
                if (_g1254.Copyright_LorriVik_g1285 == 0)
                    typeKey = outerName;
                else
                    typeKey = _g1254._g1293 + "." + outerName;
                if (methodsByType.ContainsKey(typeKey))
                {
                    // If the current type contributed no candidates, only _g1872-flagged members
                    // of the outer type may match.
                    if (!hasLocalMatch && candidates.Count == 0)
                        onlyStatic = true;
                    candidates.AddRange(methodsByType[typeKey]);
                }
            }
            // The first candidate that passes every filter wins, in table order, current type
            // before outer type. Each return stores its result in the cache first.
            for (int index = 0; index < candidates.Count; index++)
            {
                _g2256 candidate = candidates[index];
                if (checkArguments)
                {
                    if (!_g1022._g1027(expression, candidate._g1014 ? MemberKind.Properties : MemberKind.Methods, memberName, candidate._g1016, candidate._g2277, false, out isIndexerCall))
                        continue;
                }
                // Element access needs a candidate without a JavaType or with _g2173 set. An
                // indexer call also accepts a JavaType with either of the two other flags set.
                if (!isElementAccess || candidate.Copyright_LorriVik_g1885 == null || candidate.Copyright_LorriVik_g1885._g2173)
                {
                    if (!isIndexerCall || candidate.Copyright_LorriVik_g1885 == null || candidate.Copyright_LorriVik_g1885.Copyright_LorriVik_g2200 || candidate.Copyright_LorriVik_g1885._g2161 || candidate.Copyright_LorriVik_g1885._g2173)
                    {
                        // Names are tried in this order: the exact name, the _g178._g187 form when
                        // the candidate allows it, the alternate name _g2232, and for _g1014
                        // members the accessor prefix _g2104 plus the name, or "getItem" against
                        // "this".
                        bool isMatch = candidate._g626 == memberName;
                        if (!isMatch)
                            isMatch = candidate.Copyright_LorriVik_g2230 && _g178._g187(candidate._g626) == memberName;
                        if (!isMatch && candidate._g2231)
                            isMatch = candidate._g2232 == memberName;
                        if (!isMatch)
                        {
                            if (matchAccessorNames && candidate._g1014)
                            {
                                isMatch = _g2076._g2104 + candidate._g626 == memberName;
                                if (!isMatch)
                                    isMatch = memberName == "getItem" && candidate._g626 == "this";
                            }
                        }
                        if (isMatch)
                        {
                            if (!onlyStatic || candidate._g1872)
                            {
                                // A _g1872 member reached through a qualifier counts only when the
                                // qualifier names the current or outer type; otherwise the scan
                                // continues.
                                if (candidate._g1872)
                                {
                                    if (qualifier.Length > 0)
                                    {
                                        if (IsCurrentTypeName(qualifier) || IsCurrentOuterTypeName(qualifier))
                                        {
                                            methodLookupCache.Add(cacheKey, new MethodLookupResult(candidate, isElementAccess, isIndexerCall));
                                            return candidate;
                                        }
                                    }
                                    else
                                    {
                                        methodLookupCache.Add(cacheKey, new MethodLookupResult(candidate, isElementAccess, isIndexerCall));
                                        return candidate;
                                    }
                                }
                                else
                                {
                                    methodLookupCache.Add(cacheKey, new MethodLookupResult(candidate, isElementAccess, isIndexerCall));
                                    return candidate;
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (isQualified && methodIndex != null && methodIndex._g1698 > 0)
        {
            // Qualified names outside the current type take their candidates from the index. These
            // come by member name, by the _g971 conversion of it when _g971._g972 is set, and, for
            // names starting with _g2104, by the property name after that prefix, plus the _g2139
            // entries when that name is "Item".
            List<_g2256> candidates = new List<_g2256>();
            List<_g2256> found = methodIndex.Copyright_LorriVik_g1700(memberName);
            if (found != null)
                candidates.AddRange(found);
            if (_g971._g972)
            {
                found = methodIndex.Copyright_LorriVik_g1700(_g971.Copyright_LorriVik_g975(memberName));
                if (found != null)
                    candidates.AddRange(found);
            }
            if (matchAccessorNames && _g1599._g1603(memberName, _g2076._g2104))
            {
                string propertyName = memberName.Substring(_g2076._g2104.Length);
                found = methodIndex.Copyright_LorriVik_g1700(propertyName);
                if (found != null)
                    candidates.AddRange(found);
                if (propertyName == "Item")
                {
                    found = methodIndex.Copyright_LorriVik_g1700(_g2076._g2139);
                    if (found != null)
                        candidates.AddRange(found);
                }
            }
            if (candidates != null)
            {
                foreach (_g2256 candidate in candidates)
                {
                    if (checkArguments)
                    {
                        if (!_g1022._g1027(expression, candidate._g1014 ? MemberKind.Properties : MemberKind.Methods, memberName, candidate._g1016, candidate._g2277, false, out isIndexerCall))
                            continue;
                    }
                    if (!isElementAccess || candidate.Copyright_LorriVik_g1885 == null || candidate.Copyright_LorriVik_g1885._g2173)
                    {
                        if (!isIndexerCall || candidate.Copyright_LorriVik_g1885 == null || candidate.Copyright_LorriVik_g1885.Copyright_LorriVik_g2200 || candidate.Copyright_LorriVik_g1885._g2161 || candidate.Copyright_LorriVik_g1885._g2173)
                        {
                            bool isMatch = candidate._g626 == memberName;
                            if (!isMatch)
                                isMatch = candidate.Copyright_LorriVik_g2230 && _g178._g187(candidate._g626) == memberName;
                            if (!isMatch && candidate._g2231)
                                isMatch = candidate._g2232 == memberName;
                            if (!isMatch)
                            {
                                if (matchAccessorNames && candidate._g1014)
                                {
                                    isMatch = _g2076._g2104 + candidate._g626 == memberName;
                                    if (!isMatch)
                                        isMatch = memberName == "getItem" && candidate._g626 == "this";
                                }
                            }
                            if (isMatch)
                            {
                                // A _g1872 candidate matches when the qualifier itself names its
                                // owner _g2227. Candidates without _g1872 match when the
                                // qualifier's resolved type does, and that type is resolved at
                                // most once per call.
                                if (candidate._g1872 && _g1297._g1301(qualifier, candidate._g2227))
                                {
                                    methodLookupCache.Add(cacheKey, new MethodLookupResult(candidate, isElementAccess, isIndexerCall));
                                    return candidate;
                                }
                                if (!candidate._g1872 || allowStatic)
                                {
                                    if (qualifierType == null)
                                        qualifierType = _g1707.Copyright_LorriVik_g130(qualifier, false);
                                    if (qualifierType.Length > 0 && _g1297._g1301(qualifierType, candidate._g2227))
                                    {
                                        methodLookupCache.Add(cacheKey, new MethodLookupResult(candidate, isElementAccess, isIndexerCall));
                                        return candidate;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // A miss is cached with the flags left by the split and the last argument check.
        methodLookupCache.Add(cacheKey, new MethodLookupResult(null, isElementAccess, isIndexerCall));
        return null;
    }

    /// <summary>
    /// Field counterpart of FindMethod. Arguments are always validated with the Fields kind and no
    /// arity. For unqualified names, local fields are searched before the cache and the type
    /// tables. A field flagged _g1872 or _g2233 that is reached through a qualifier must be
    /// qualified by the current or outer type. In the index, such flagged fields need the qualifier
    /// to name their owner, and all others need the qualifier's resolved type to do so.
    /// </summary>
    private static _g2223 FindField(string expression, List<_g2223> localFields, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex, out bool isElementAccess, out bool isIndexerCall)
    {
        isElementAccess = false;
        isIndexerCall = false;
        if (expression.Length == 0)
            return null;
        if (IsLibraryName(expression))
            return null;
        string cacheKey = expression;
        string memberName;
        bool isQualified;
        string qualifier;
        _g1022._g1026(ref expression, out memberName, out qualifier, out isQualified, out isElementAccess);
        if (memberName.Length == 0)
            return null;
        // A name such as "x.argvalue" with exactly one dot is treated as the single unqualified
        // name "x.argvalue".
        if (memberName == "argvalue" && Copyright_LorriVik_g1615.Copyright_LorriVik_g1675(expression, '.', false) == 1)
        {
            memberName = qualifier + ".argvalue";
            qualifier = "";
            isQualified = false;
        }
        // A rejected expression returns null without being cached.
        if (!_g1022._g1027(expression, MemberKind.Fields, memberName, -1, -1, true, out isIndexerCall))
            return null;
        bool allowStatic = false;
        bool hasLocalMatch = false;
        // Local matches bypass the cache, so they always reflect the list passed in, which can
        // differ between calls with the same text.
        if (!isQualified && localFields != null)
        {
            for (int index = 0; index < localFields.Count; index++)
            {
                if (!isElementAccess || localFields[index].Copyright_LorriVik_g2240._g2173)
                {
                    if (!isIndexerCall || localFields[index].Copyright_LorriVik_g2240.Copyright_LorriVik_g2200 || localFields[index].Copyright_LorriVik_g2240._g2161 || localFields[index].Copyright_LorriVik_g2240._g2173)
                    {
                        if (localFields[index]._g626 == memberName)
                            return localFields[index];
                        if (localFields[index].Copyright_LorriVik_g2230 && _g178._g187(localFields[index]._g626) == memberName)
                            return localFields[index];
                        if (localFields[index]._g2231 && localFields[index]._g2232 == memberName)
                            return localFields[index];
                    }
                }
            }
        }
        if (fieldLookupCache.ContainsKey(cacheKey))
        {
            isElementAccess = fieldLookupCache[cacheKey].IsElementAccess;
            isIndexerCall = fieldLookupCache[cacheKey].IsIndexerCall;
            return fieldLookupCache[cacheKey].Field;
        }
        // qualifierType stays null until IsAccessibleQualifier or the index branch resolves it, so
        // the resolution through _g1707 runs at most once per call.
        string qualifierType = null;
        if (IsAccessibleQualifier(isQualified, qualifier, fieldsByType != null && fieldsByType.Count > 0, ref qualifierType))
        {
            List<_g2223> candidates = new List<_g2223>();
            bool onlyStatic = false;
            string typeKey = _g1254.Copyright_LorriVik_g1295;
            if (fieldsByType.ContainsKey(typeKey))
                candidates.AddRange(fieldsByType[typeKey]);
            string outerName = _g1254.Copyright_LorriVik_g1290;
            if (outerName.Length > 0)
            {
                if (_g1254.Copyright_LorriVik_g1285 == 0)
                    typeKey = outerName;
                else
                    typeKey = _g1254._g1293 + "." + outerName;
                if (fieldsByType.ContainsKey(typeKey))
                {
                    if (!hasLocalMatch && candidates.Count == 0)
                        onlyStatic = true;
                    candidates.AddRange(fieldsByType[typeKey]);
                }
            }
            // As in FindMethod, the first candidate that passes the filters, current type before
            // outer type, is cached and returned.
            for (int index = 0; index < candidates.Count; index++)
            {
                _g2223 candidate = candidates[index];
                if (!isElementAccess || candidate.Copyright_LorriVik_g2240._g2173)
                {
                    if (!isIndexerCall || candidate.Copyright_LorriVik_g2240.Copyright_LorriVik_g2200 || candidate.Copyright_LorriVik_g2240._g2161 || candidate.Copyright_LorriVik_g2240._g2173)
                    {
                        bool isMatch = candidate._g626 == memberName;
                        if (!isMatch)
                            isMatch = candidate.Copyright_LorriVik_g2230 && _g178._g187(candidate._g626) == memberName;
                        if (!isMatch && candidate._g2231)
                            isMatch = candidate._g2232 == memberName;
                        if (isMatch)
                        {
                            if (!onlyStatic || candidate._g1872)
                            {
                                if (candidate._g1872 || candidate._g2233)
                                {
                                    if (qualifier.Length > 0)
                                    {
                                        if (IsCurrentTypeName(qualifier) || IsCurrentOuterTypeName(qualifier))
                                        {
                                            fieldLookupCache.Add(cacheKey, new FieldLookupResult(candidate, isElementAccess, isIndexerCall));
                                            return candidate;
                                        }
                                    }
                                    else
                                    {
                                        fieldLookupCache.Add(cacheKey, new FieldLookupResult(candidate, isElementAccess, isIndexerCall));
                                        return candidate;
                                    }
                                }
                                else
                                {
                                    fieldLookupCache.Add(cacheKey, new FieldLookupResult(candidate, isElementAccess, isIndexerCall));
                                    return candidate;
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (isQualified && fieldIndex != null && fieldIndex._g1698 > 0)
        {
            List<_g2223> candidates = new List<_g2223>();
            List<_g2223> found = fieldIndex.Copyright_LorriVik_g1700(memberName);
            if (found != null)
                candidates.AddRange(found);
            if (_g971._g972)
            {
                found = fieldIndex.Copyright_LorriVik_g1700(_g971.Copyright_LorriVik_g975(memberName));
                if (found != null)
                    candidates.AddRange(found);
            }
            if (candidates != null)
            {
                foreach (_g2223 candidate in candidates)
                {
                    if (!isElementAccess || candidate.Copyright_LorriVik_g2240._g2173)
                    {
                        if (!isIndexerCall || candidate.Copyright_LorriVik_g2240.Copyright_LorriVik_g2200 || candidate.Copyright_LorriVik_g2240._g2161 || candidate.Copyright_LorriVik_g2240._g2173)
                        {
                            bool isMatch = candidate._g626 == memberName;
                            if (!isMatch)
                                isMatch = candidate.Copyright_LorriVik_g2230 && _g178._g187(candidate._g626) == memberName;
                            if (!isMatch && candidate._g2231)
                                isMatch = candidate._g2232 == memberName;
                            // An index match is tried first by owner name for flagged fields, then
                            // by resolved qualifier type for unflagged ones.
                            if (isMatch)
                            {
                                if (candidate._g1872 || candidate._g2233)
                                {
                                    if (_g1297._g1301(qualifier, candidate._g2227))
                                    {
                                        fieldLookupCache.Add(cacheKey, new FieldLookupResult(candidate, isElementAccess, isIndexerCall));
                                        return candidate;
                                    }
                                }
                                if (!candidate._g1872 && !candidate._g2233 || allowStatic)
                                {
                                    if (qualifierType == null)
                                        qualifierType = _g1707.Copyright_LorriVik_g130(qualifier, false);
                                    if (qualifierType.Length > 0 && _g1297._g1301(qualifierType, candidate._g2227))
                                    {
                                        fieldLookupCache.Add(cacheKey, new FieldLookupResult(candidate, isElementAccess, isIndexerCall));
                                        return candidate;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        fieldLookupCache.Add(cacheKey, new FieldLookupResult(null, isElementAccess, isIndexerCall));
        return null;
    }

    /// <summary>
    /// Lists the full name of each type on the base chain of baseTypeName, each one followed by
    /// every interface reachable from it.
    /// </summary>
    internal static List<string> _g319(string baseTypeName, int arity, Dictionary<string, List<_g2284>> types)
    {
        List<string> names = new List<string>();
        foreach (Copyright_LorriVik_g1380 baseType in _g1472(baseTypeName, arity, types))
        {
            names.Add(baseType._g1381._g1864);
            _g1471(baseType._g1381._g2288, names);
        }
        return names;
    }

    /// <summary>
    /// Appends the names of the referenced interfaces and, depth-first, of the interfaces they
    /// reference. A resolved interface is added once under its matched full name and only then
    /// expanded, which stops cycles. An unresolved reference adds its raw name without that
    /// duplicate check.
    /// </summary>
    internal static void _g1471(List<_g1769> interfaces, List<string> names)
    {
        if (interfaces == null)
            return;
        string matchedName;
        _g2284 interfaceType;
        foreach (_g1769 reference in interfaces)
        {
            interfaceType = _g2332._g311(reference._g1771, reference._g1776, out matchedName, reference._g1384, reference.Copyright_LorriVik_g1385);
            if (interfaceType != null)
            {
                if (!names.Contains(matchedName))
                {
                    names.Add(matchedName);
                    _g1471(interfaceType._g2288, names);
                }
            }
            else
                names.Add(reference._g1771);
        }
    }

    /// <summary>
    /// Lazily yields each type on the base chain. It starts from baseTypeName with the given arity,
    /// the outer type from _g1254._g1296 and the type arguments from _g408._g432. Struct entries
    /// never match. The walk ends when a name does not resolve, a type has no _g2287, or its _g2287
    /// leads to a key and arity already yielded. Because the body runs only as the sequence is
    /// enumerated, the shared visited set is cleared on the first step of enumeration, not at the
    /// call.
    /// </summary>
    internal static IEnumerable<Copyright_LorriVik_g1380> _g1472(string baseTypeName, int arity, Dictionary<string, List<_g2284>> types)
    {
        visitedBaseTypes.Clear();
        string typeKey = _g1477._g1501(baseTypeName);
        string typeName = baseTypeName;
        string outerTypeName = _g1254._g1296;
        int typeArity = arity;
        List<List<string>> typeArguments = _g408._g432;
        // searchNext is set only when a base reference leads to an unvisited level, so each loop
        // pass handles one level.
        bool searchNext = true;
        while (searchNext)
        {
            searchNext = false;
            _g2284 found = null;
            if (types.ContainsKey(typeKey))
            {
                foreach (_g2284 type in types[typeKey])
                {
                    if (type._g2289 != _g1387.StructType && typeArity == type._g1776 && _g1297._g1301(typeName, type._g1864, outerTypeName, typeArguments))
                    {
                        found = type;
                        break;
                    }
                }
            }
            if (found == null)
                break;
            yield return new Copyright_LorriVik_g1380(found, typeName, typeKey, outerTypeName, typeArguments);
            // Keys combine bucket key and arity, for example "Base-1", so a generic type and a
            // non-generic type with the same name are kept apart.
            visitedBaseTypes.Add(typeKey + "-" + typeArity.ToString(), null);
            if (found._g2287 != null)
            {
                // The next level is addressed by the reference's stored key, arity, name, outer
                // type and type arguments.
                typeKey = found._g2287.Copyright_LorriVik_g1770;
                typeArity = found._g2287._g1776;
                if (visitedBaseTypes.ContainsKey(typeKey + "-" + typeArity.ToString()))
                    yield break;
                searchNext = true;
                typeName = found._g2287._g1771;
                outerTypeName = found._g2287._g1384;
                typeArguments = found._g2287.Copyright_LorriVik_g1385;
            }
        }
    }

    /// <summary>
    /// Copies members inherited along the base chain into the tables of the current type. The
    /// current type must exist, must not be an interface, and must not be the excluded type.
    /// Generic arguments give the starting arity through _g1477._g1528 and the argument list
    /// through _g336._g403.
    /// </summary>
    internal static void _g1473(string baseTypeName, string excludedTypeName, string genericArguments, Dictionary<string, List<_g2284>> types, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex, Dictionary<string, List<_g2316>> othersByType, List<_g2316> addedOthers)
    {
        _g2284 currentType = _g1402(types);
        if (currentType == null || currentType._g2289 == _g1387.InterfaceType)
            return;
        if (currentType._g2028 == excludedTypeName)
            return;
        string namespaceName = _g1254._g1293;
        string outerTypeName = _g1254.Copyright_LorriVik_g1290;
        int arity;
        List<string> typeArguments;
        // Without generic arguments the chain starts at arity 0 and there is no argument list for
        // substitution.
        if (genericArguments.Length > 0)
        {
            arity = _g1477._g1528(genericArguments);
            typeArguments = _g336._g403(genericArguments);
        }
        else
        {
            arity = 0;
            typeArguments = null;
        }
        bool isFirst = true;
        List<string> typeParameters;
        // Only the directly named base gets type parameters and arguments. Later ancestors get
        // null lists, so ReplaceGenericParameter leaves their member types as declared.
        foreach (Copyright_LorriVik_g1380 baseType in _g1472(baseTypeName, arity, types))
        {
            if (isFirst)
            {
                typeParameters = baseType._g1381._g2291;
                isFirst = false;
            }
            else
            {
                typeParameters = null;
                typeArguments = null;
            }
            CopyInheritedMembers(baseType._g1381._g1864, typeParameters, typeArguments, currentType._g2028, currentType._g2292, outerTypeName, namespaceName, fieldsByType, fieldIndex, methodsByType, methodIndex, othersByType, addedOthers);
        }
    }

    /// <summary>
    /// Copies the members of one interface into the current type, which must itself be an interface
    /// and not the excluded type. No generic substitution is done, because both lists passed on are
    /// null.
    /// </summary>
    internal static void Copyright_LorriVik_g1475(string interfaceName, string excludedTypeName, string genericArguments, Dictionary<string, List<_g2284>> types, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex, Dictionary<string, List<_g2316>> othersByType, List<_g2316> addedOthers)
    {
        _g2284 currentType = _g1402(types);
        if (currentType == null || currentType._g2289 != _g1387.InterfaceType)
            return;
        if (currentType._g2028 == excludedTypeName)
            return;
        // The arity from _g1477._g1528 selects which interface entry of that name is used.
        int arity = _g1477._g1528(genericArguments);
        _g2284 interfaceType = _g311(interfaceName, arity, types);
        if (interfaceType == null)
            return;
        string namespaceName = _g1254._g1293;
        string outerTypeName = _g1254.Copyright_LorriVik_g1290;
        if (genericArguments.Length > 0)
            _g336._g403(genericArguments);
        CopyInheritedMembers(interfaceType._g1864, null, null, currentType._g2028, currentType._g2292, outerTypeName, namespaceName, fieldsByType, fieldIndex, methodsByType, methodIndex, othersByType, addedOthers);
    }

    /// <summary>
    /// Replaces a JavaType whose name equals a type parameter with the argument at the same
    /// position. The argument is parsed with the non-VB parser and tagged with the namespace
    /// _g1254._g1293. Both lists are needed, with equal lengths: for example, parameters K and V
    /// with arguments String and Integer map V to Integer. Missing or mismatched lists leave the
    /// type unchanged.
    /// </summary>
    private static void ReplaceGenericParameter(ref CSharpToJavaConverter.JavaType typeInfo, List<string> typeParameters, List<string> typeArguments)
    {
        if (typeParameters != null && typeArguments != null && typeParameters.Count == typeArguments.Count)
        {
            for (int index = 0; index < typeParameters.Count; index++)
            {
                if (typeInfo._g2154 == typeParameters[index])
                {
                    string typeName, genericPart, arrayPart;
                    _g1477.Copyright_LorriVik_g1485(typeArguments[index], out typeName, out genericPart, out arrayPart);
                    _g1984._g1999(typeName);
                    typeInfo = new CSharpToJavaConverter.JavaType(typeName, _g1254._g1293, genericPart, arrayPart, false, -1, -1, false);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Appends the members of baseTypeName to the current type's tables, rebound to the current
    /// type. Each copy gets the owner name, namespace, dotted owner _g2227, the _g1874 flag, and
    /// baseTypeName appended to its ";"-separated _g2236 trail. Members with the _g2235 mark are
    /// processed before the rest and are not added to addedOthers or to the name indexes. Unmarked
    /// members with the second mark are skipped.
    /// </summary>
    private static void CopyInheritedMembers(string baseTypeName, List<string> typeParameters, List<string> typeArguments, string typeName, bool typeFlag, string outerTypeName, string namespaceName, Dictionary<string, List<_g2223>> fieldsByType, _g1696<_g2223> fieldIndex, Dictionary<string, List<_g2256>> methodsByType, _g1696<_g2256> methodIndex, Dictionary<string, List<_g2316>> othersByType, List<_g2316> addedOthers)
    {
        // A base type unknown to _g2332._g314 contributes nothing.
        if (!_g2332._g314(baseTypeName))
            return;
        string currentTypeName = _g1254.Copyright_LorriVik_g1295;
        List<_g2316> plainOthers = null;
        List<_g2316> markedOthers = null;
        List<_g2316> baseOthers = null;
        if (othersByType.ContainsKey(baseTypeName))
            baseOthers = othersByType[baseTypeName];
        if (baseOthers != null)
        {
            foreach (_g2316 member in baseOthers)
            {
                if (member.Copyright_LorriVik_g2235)
                {
                    if (markedOthers == null)
                        markedOthers = new List<_g2316>();
                    markedOthers.Add(member);
                }
                else if (!member.Copyright_LorriVik_g1370)
                {
                    if (plainOthers == null)
                        plainOthers = new List<_g2316>();
                    plainOthers.Add(member);
                }
            }
        }
        if (markedOthers != null)
        {
            foreach (_g2316 member in markedOthers)
            {
                _g2316 copy = member.Copyright_LorriVik_g1060;
                // Owner text joins namespace, outer type and type with dots and leaves out empty
                // parts. For example, "app", "" and "Node" give "app.Node".
                copy._g2227 = (namespaceName.Length > 0 ? namespaceName + "." : "") + (outerTypeName.Length > 0 ? outerTypeName + "." : "") + typeName;
                copy._g2236 = copy._g2236 + ";" + baseTypeName;
                if (!othersByType.ContainsKey(currentTypeName))
                    othersByType.Add(currentTypeName, new List<_g2316>());
                // Whether a duplicate is detected depends on the equality that _g2316 defines.
                if (!othersByType[currentTypeName].Contains(copy))
                    othersByType[currentTypeName].Add(copy);
            }
        }
        if (plainOthers != null)
        {
            foreach (_g2316 member in plainOthers)
            {
                _g2316 copy = member.Copyright_LorriVik_g1060;
                copy._g2227 = (namespaceName.Length > 0 ? namespaceName + "." : "") + (outerTypeName.Length > 0 ? outerTypeName + "." : "") + typeName;
                copy._g2236 = copy._g2236 + ";" + baseTypeName;
                if (!othersByType.ContainsKey(currentTypeName))
                    othersByType.Add(currentTypeName, new List<_g2316>());
                if (!othersByType[currentTypeName].Contains(copy))
                    othersByType[currentTypeName].Add(copy);
                // Only unmarked copies are recorded in addedOthers.
                addedOthers.Add(copy);
            }
        }
        List<_g2223> plainFields = null;
        List<_g2223> markedFields = null;
        List<_g2223> baseFields = null;
        if (fieldsByType.ContainsKey(baseTypeName))
            baseFields = fieldsByType[baseTypeName];
        if (baseFields != null)
        {
            foreach (_g2223 field in baseFields)
            {
                if (field.Copyright_LorriVik_g2235)
                {
                    if (markedFields == null)
                        markedFields = new List<_g2223>();
                    markedFields.Add(field);
                }
                else if (!field.Copyright_LorriVik_g1370)
                {
                    if (plainFields == null)
                        plainFields = new List<_g2223>();
                    plainFields.Add(field);
                }
            }
        }
        if (markedFields != null)
        {
            foreach (_g2223 field in markedFields)
            {
                _g2223 copy = field.Copyright_LorriVik_g1060;
                copy._g2028 = typeName;
                copy.Copyright_LorriVik_g1875 = namespaceName;
                copy._g2227 = (namespaceName.Length > 0 ? namespaceName + "." : "") + (outerTypeName.Length > 0 ? outerTypeName + "." : "") + typeName;
                copy._g1874 = typeFlag;
                copy._g2236 = copy._g2236 + ";" + baseTypeName;
                // A field type that names a type parameter of the base gets the matching argument.
                ReplaceGenericParameter(ref copy.Copyright_LorriVik_g2240, typeParameters, typeArguments);
                if (!fieldsByType.ContainsKey(currentTypeName))
                    fieldsByType.Add(currentTypeName, new List<_g2223>());
                if (!fieldsByType[currentTypeName].Contains(copy))
                    fieldsByType[currentTypeName].Add(copy);
            }
        }
        if (plainFields != null)
        {
            foreach (_g2223 field in plainFields)
            {
                _g2223 copy = field.Copyright_LorriVik_g1060;
                copy._g2028 = typeName;
                copy.Copyright_LorriVik_g1875 = namespaceName;
                copy._g2227 = (namespaceName.Length > 0 ? namespaceName + "." : "") + (outerTypeName.Length > 0 ? outerTypeName + "." : "") + typeName;
                copy._g1874 = typeFlag;
                copy._g2236 = copy._g2236 + ";" + baseTypeName;
                ReplaceGenericParameter(ref copy.Copyright_LorriVik_g2240, typeParameters, typeArguments);
                if (!fieldsByType.ContainsKey(currentTypeName))
                    fieldsByType.Add(currentTypeName, new List<_g2223>());
                if (!fieldsByType[currentTypeName].Contains(copy))
                    fieldsByType[currentTypeName].Add(copy);
                // Unmarked field copies are also indexed under their name, so qualified lookups
                // through the index can find them.
                fieldIndex._g1699(copy, copy._g626);
            }
        }
        List<_g2256> plainMethods = null;
        List<_g2256> markedMethods = null;
        List<_g2256> baseMethods = null;
        if (methodsByType.ContainsKey(baseTypeName))
            baseMethods = methodsByType[baseTypeName];
        if (baseMethods != null)
        {
            foreach (_g2256 method in baseMethods)
            {
                // Methods flagged _g1013 or carrying the second mark are never copied, even when
                // they have the _g2235 mark.
                if (!method._g1013 && !method.Copyright_LorriVik_g1370)
                {
                    // Skips a base method when the current type already has one with the same
                    // _g1016, the same _g1872 flag and the same name.
                    if (methodsByType.ContainsKey(currentTypeName))
                    {
                        bool alreadyDeclared = false;
                        foreach (_g2256 existing in methodsByType[currentTypeName])
                        {
                            if (existing._g1016 == method._g1016 && existing._g1872 == method._g1872 && existing._g626 == method._g626)
                            {
                                alreadyDeclared = true;
                                break;
                            }
                        }
                        if (alreadyDeclared)
                            continue;
                    }
                    if (method.Copyright_LorriVik_g2235)
                    {
                        if (markedMethods == null)
                            markedMethods = new List<_g2256>();
                        markedMethods.Add(method);
                    }
                    else if (!method.Copyright_LorriVik_g1370)
                    {
                        if (plainMethods == null)
                            plainMethods = new List<_g2256>();
                        plainMethods.Add(method);
                    }
                }
            }
        }
        if (markedMethods != null)
        {
            foreach (_g2256 method in markedMethods)
            {
                _g2256 copy = method.Copyright_LorriVik_g1060;
                copy._g2028 = typeName;
                copy.Copyright_LorriVik_g1875 = namespaceName;
                copy._g2227 = (namespaceName.Length > 0 ? namespaceName + "." : "") + (outerTypeName.Length > 0 ? outerTypeName + "." : "") + typeName;
                copy._g1874 = typeFlag;
                copy._g2236 = copy._g2236 + ";" + baseTypeName;
                // Methods without a JavaType are copied without substitution.
                if (copy.Copyright_LorriVik_g1885 != null)
                    ReplaceGenericParameter(ref copy.Copyright_LorriVik_g1885, typeParameters, typeArguments);
                if (!methodsByType.ContainsKey(currentTypeName))
                    methodsByType.Add(currentTypeName, new List<_g2256>());
                if (!methodsByType[currentTypeName].Contains(copy))
                    methodsByType[currentTypeName].Add(copy);
            }
        }
        if (plainMethods != null)
        {
            foreach (_g2256 method in plainMethods)
            {
                _g2256 copy = method.Copyright_LorriVik_g1060;
                copy._g2028 = typeName;
                copy.Copyright_LorriVik_g1875 = namespaceName;
                copy._g2227 = (namespaceName.Length > 0 ? namespaceName + "." : "") + (outerTypeName.Length > 0 ? outerTypeName + "." : "") + typeName;
                copy._g1874 = typeFlag;
                copy._g2236 = copy._g2236 + ";" + baseTypeName;
                if (copy.Copyright_LorriVik_g1885 != null)
                    ReplaceGenericParameter(ref copy.Copyright_LorriVik_g1885, typeParameters, typeArguments);
                if (!methodsByType.ContainsKey(currentTypeName))
                    methodsByType.Add(currentTypeName, new List<_g2256>());
                if (!methodsByType[currentTypeName].Contains(copy))
                    methodsByType[currentTypeName].Add(copy);
                // Unmarked method copies are indexed by name, as the field copies are.
                methodIndex._g1699(copy, copy._g626);
            }
        }
    }

    /// <summary>
    /// Cached FindMethod outcome: the matched member, null for a miss, plus the two access flags
    /// handed back on a hit.
    /// </summary>
    private class MethodLookupResult
    {
        internal _g2256 Method;
        internal bool IsElementAccess;
        internal bool IsIndexerCall;

        internal MethodLookupResult(_g2256 method, bool isElementAccess, bool isIndexerCall)
        {
            Method = method;
            IsElementAccess = isElementAccess;
            IsIndexerCall = isIndexerCall;
        }
    }

    /// <summary>
    /// Cached FindField outcome with the same layout.
    /// </summary>
    private class FieldLookupResult
    {
        internal _g2223 Field;
        internal bool IsElementAccess;
        internal bool IsIndexerCall;

        internal FieldLookupResult(_g2223 field, bool isElementAccess, bool isIndexerCall)
        {
            Field = field;
            IsElementAccess = isElementAccess;
            IsIndexerCall = isIndexerCall;
        }
    }
}
