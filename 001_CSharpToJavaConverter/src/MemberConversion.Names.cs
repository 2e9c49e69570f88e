using System.Collections.Generic;

// The private members MemberConversion.cs uses that no piece of the class declares.
internal static partial class MemberConversion
{
    private static Dictionary<string, List<string>> _m28 { get { return _g462.CharsetGetBytesCalls; } }

    /// <summary>
    /// After a call on a value of typeName has been converted, converts the member chained after
    /// the call as a member of the same type, as _g706 does (so s.Replace(a, b).Trim(c) is
    /// converted whole).
    /// </summary>
    private static void ConvertFollowingMembers(ref string code, string typeName, ref int expressionStart, int memberPosition) { _g706.ConvertCallResultMember(ref code, typeName, ref expressionStart, memberPosition); }

    // The names _g524 (another piece of this class) uses for its string member and GetBytes steps.
    internal static void _m26(ref string code) { ConvertStringMemberCalls(ref code); }
    internal static void _m27(ref string code) { ConvertGetBytesCalls(ref code); }
}
