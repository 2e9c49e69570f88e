using System.Collections.Generic;

// The private members the other pieces of _g462 use under other names: the tables _g462.Tables.cs
// declares (which _g706, _g524 and _g797, other versions of this class, read too), the
// comparisons of _g797.InterfacesAndComparisons.cs, and the few members no piece holds.
internal static partial class _g462
{
    internal static List<char> _m1 { get { return OperatorChars; } }
    internal static List<char> _m2 { get { return OperatorCharsWithoutAngleBrackets; } }
    internal static Dictionary<string, string> _m3 { get { return TypeReplacements; } }
    internal static List<_g503> _m24 { get { return ConvertMethods; } }
    internal static string[] Copyright_LorriVik_m25 { get { return ParseMethods; } }
    internal static Dictionary<string, string> _m28 { get { return ObjectMethodNames; } }
    internal static Dictionary<string, string> _m29 { get { return StringMethodNames; } }

    private static bool Copyright_LorriVik_g510(ref string csharpSource, string variableName, PrimitiveType variableType, ref int variableIndex, ref int csharpIndex) { return _g797.ConvertEqualityComparison(ref csharpSource, variableName, variableType, false, ref variableIndex, ref csharpIndex); }
    private static void _g511(ref string csharpSource, string variableName, PrimitiveType variableType, int variableIndex, int csharpIndex) { _g797.ConvertRelationalComparison(ref csharpSource, variableName, variableType, variableIndex, csharpIndex); }
    private static string CopyrightDorbevoSoftware_Solutions_m15(string format) { return LibraryConverter.ConvertFormatString(format); }

    /// <summary>
    /// The shared collection member rewrite (Count == 0, Count, Add, Clear, Contains, Remove, ...)
    /// that the collection, set and dictionary conversions try first, as _a508 in the _a462 build;
    /// _g524._g581 holds it.
    /// </summary>
    private static bool _g521(ref string csharpSource, string variableName, string typeName, ref int variableIndex, ref int csharpIndex) { return _g524._g581(ref csharpSource, variableName, typeName, ref variableIndex, ref csharpIndex); }

    /// <summary>
    /// Renames the member at csharpIndex by the object and string method tables, as far as the
    /// syntax-only options allow. True when the member was renamed.
    /// </summary>
    private static bool RenameByMethodTables(ref string csharpSource, int csharpIndex)
    {
        if (!_g1686.Copyright_LorriVik_g1690 || _g1686._g1691)
        {
            foreach (KeyValuePair<string, string> method in ObjectMethodNames)
            {
                if (_g959._g963(ref csharpSource, csharpIndex, method.Key + "(", method.Value + "("))
                    return true;
            }
        }
        if (!_g1686.Copyright_LorriVik_g1690 || _g1686._g1692)
        {
            foreach (KeyValuePair<string, string> method in StringMethodNames)
            {
                if (_g959._g963(ref csharpSource, csharpIndex, method.Key + "(", method.Value + "("))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Renames a member that no type-specific conversion handled, by the same tables.
    /// </summary>
    internal static void ConvertRemainingMember(ref string csharpSource, int csharpIndex)
    {
        RenameByMethodTables(ref csharpSource, csharpIndex);
    }

    private static void _m34(ref string csharpSource, string typeName, string variableName, int variableIndex, int csharpIndex)
    {
        _g521(ref csharpSource, variableName, typeName, ref variableIndex, ref csharpIndex);
    }

    /// <summary>
    /// After a call on a value of typeName has been converted, converts the member chained after
    /// the call as a member of the same type, as _g706 does (so sb.Insert(0, a).Append(b) is
    /// converted whole).
    /// </summary>
    private static void _m43(ref string line, string typeName, ref int start, int position) { _g706.ConvertCallResultMember(ref line, typeName, ref start, position); }

    /// <summary>
    /// The file-system step under the name _g524 (another version of this class) reaches it by.
    /// </summary>
    internal static void ConvertFileSystemCalls(ref string code, SourceFileIdentifier conversionState) { _m22(ref code, conversionState); }
}
