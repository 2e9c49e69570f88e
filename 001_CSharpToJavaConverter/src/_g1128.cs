/// <summary>
/// The name some callers use for MemberConversion; each member calls the existing one.
/// </summary>
internal static class _g1128
{
    /// <summary>
    /// The code string is passed by ref, so any rewrite the callee makes reaches the caller's
    /// variable; the bool comes straight back from the callee.
    /// </summary>
    internal static bool _g1132(ref string code, int index, string oldName, string newName) { return MemberConversion.ReplaceDelegateMember(ref code, index, oldName, newName); }
    internal static bool _g1133(ref string code, int index, string oldName, string newName, int argumentCount) { return MemberConversion.ReplaceMethodName(ref code, index, oldName, newName, argumentCount); }
    /// <summary>
    /// Takes the code by value, not by ref; both out values are whatever IsAssignment assigns.
    /// </summary>
    internal static bool _g1141(string code, string name, int nameIndex, out string value, out string assignmentOperator) { return MemberConversion.IsAssignment(code, name, nameIndex, out value, out assignmentOperator); }
    /// <summary>
    /// Returns nothing; the only result is the rewritten ref code string.
    /// </summary>
    internal static void _g1156(ref string code, string castFunction, string typeName) { MemberConversion.ConvertCastFunction(ref code, castFunction, typeName); }
    internal static void _g1158(ref string code, string memberName, string functionName, string className, int argumentCount) { MemberConversion.ConvertCreatedObjectMemberToFunction(ref code, memberName, functionName, className, argumentCount); }
}
