/// <summary>
/// The name some callers use for _g1566 (its member numbers are _g1566's plus 108); each member
/// calls the existing one. _g1683 records a Java type name met while a type scan runs, in the
/// identified names of ProjectTypes (as _g396's Copyright_LorriVik_g410 does for the imports).
/// </summary>
internal static class _g1668
{
    internal static string _g1697 { get { return _g1566._g1589; } }
    internal static bool _g1688(string typeName) { return _g1566.CopyrightDorbevoSoftware_Solutions_g1580(typeName); }
    internal static void _g1683(string typeName) { ProjectTypes.StoreTypeName(typeName); }
}
