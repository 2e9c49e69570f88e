using System.Collections.Generic;

// The private members _g706 uses that no piece of it declares: the tables of _g462.Tables.cs, which
// this version of the class numbers as _g462 does.
internal static partial class _g706
{
    private static List<char> _m1 { get { return _g462._m1; } }
    private static List<char> _m2 { get { return _g462._m2; } }
    private static Dictionary<string, string> _m3 { get { return _g462._m3; } }
    private static readonly List<_g746> _m24 = _g462._m24.ConvertAll(conversion => new _g746(conversion.Copyright_LorriVik_g500, conversion._g501, conversion._g502));
    private static string[] Copyright_LorriVik_m25 { get { return _g462.Copyright_LorriVik_m25; } }
    private static Dictionary<string, string> _m28 { get { return _g462._m28; } }

    /// <summary>
    /// The conversion of the member chained after a call on a value of typeName, under the name
    /// the other versions of this class (_g462, _g524 and MemberConversion) reach it by.
    /// </summary>
    internal static void ConvertCallResultMember(ref string code, string typeName, ref int position, int searchStart) { _m43(ref code, typeName, ref position, searchStart); }
}
