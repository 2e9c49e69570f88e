/// <summary>
/// The name some callers use for members of MemberConversion; each member calls the existing one.
/// </summary>
internal static class MemberReplacer
{
    /// <summary>
    /// Passes everything to MemberConversion.ReplaceDelegateMember; because code is by ref, the
    /// edited text comes back in the caller's string, and the bool is returned unchanged.
    /// </summary>
    internal static bool ReplaceMember(ref string code, int index, string oldName, string newName) { return MemberConversion.ReplaceDelegateMember(ref code, index, oldName, newName); }
    /// <summary>
    /// The same forwarding to MemberConversion.ReplaceMethodName, with argumentCount passed through
    /// as given.
    /// </summary>
    internal static bool ReplaceMethod(ref string code, int index, string oldName, string newName, int argumentCount) { return MemberConversion.ReplaceMethodName(ref code, index, oldName, newName, argumentCount); }
    /// <summary>
    /// The out values come straight from MemberConversion.IsAssignment.
    /// </summary>
    internal static bool TryGetPropertyAssignment(string code, string name, int nameIndex, out string value, out string assignmentOperator) { return MemberConversion.IsAssignment(code, name, nameIndex, out value, out assignmentOperator); }
    /// <summary>
    /// Forwards to MemberConversion.ConvertToSetter and edits code in place.
    /// </summary>
    internal static void ConvertPropertyAssignment(ref string code, string propertyName, int nameIndex, string assignmentOperator, string value, string setterName) { MemberConversion.ConvertToSetter(ref code, propertyName, nameIndex, assignmentOperator, value, setterName); }
}
