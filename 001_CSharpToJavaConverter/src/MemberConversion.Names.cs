using System.Collections.Generic;

// The private members MemberConversion.cs uses that no piece of the class declares.
internal static partial class MemberConversion
{
    private static Dictionary<string, List<string>> _m28 { get { return _g462.CharsetGetBytesCalls; } }

    /// <summary>
    /// After a call on a value of typeName has been converted, converts the member chained after
    /// the call as a member of the same type, so s.Replace(a, b).Trim(c) is converted whole.
    /// memberPosition is at or before the opening parenthesis of the converted call.
    /// </summary>
    private static void ConvertFollowingMembers(ref string code, string typeName, ref int expressionStart, int memberPosition)
    {
        int openParen = code.IndexOf('(', memberPosition);
        if (openParen == -1)
            return;
        int closeParen = Brackets.FindClosing(code, openParen, BracketType.Round);
        if (closeParen == -1 || closeParen + 1 >= code.Length || code[closeParen + 1] != '.')
            return;
        if (typeName == "System.String")
        {
            int nextMemberPosition = closeParen + 1;
            ConvertStringMethod(ref code, code.Substring(expressionStart, 1 + closeParen - expressionStart), ref expressionStart, ref nextMemberPosition);
        }
    }

    // The names _g524 (another piece of this class) uses for its string member and GetBytes steps.
    internal static void _m26(ref string code) { ConvertStringMemberCalls(ref code); }
    internal static void _m27(ref string code) { ConvertGetBytesCalls(ref code); }
}
