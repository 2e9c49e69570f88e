/// <summary>
/// The name some callers use for MemberConversion (its member numbers follow MemberConversion's
/// declaration order); each member calls the existing one.
/// </summary>
internal static class _g959
{
    /// <summary>
    /// isNullConditional is filled by MemberConversion and handed straight back to the caller,
    /// along with the bool result.
    /// </summary>
    internal static bool _g962(string code, int nameIndex, string methodName, string propertyName, out bool isNullConditional) { return MemberConversion.IsConvertibleReference(code, nameIndex, methodName, propertyName, out isNullConditional); }
    /// <summary>
    /// code is passed by ref, so any replacement MemberConversion makes is seen in the caller's
    /// string. The bool result comes back unchanged.
    /// </summary>
    internal static bool _g963(ref string code, int index, string oldName, string newName) { return MemberConversion.ReplaceDelegateMember(ref code, index, oldName, newName); }
    /// <summary>
    /// Same ref pattern as the member above, with argumentCount also passed through to
    /// ReplaceMethodName.
    /// </summary>
    internal static bool _g964(ref string code, int index, string oldName, string newName, int argumentCount) { return MemberConversion.ReplaceMethodName(ref code, index, oldName, newName, argumentCount); }
    internal static void _g967(ref string code, string className, string propertyName, string setterName, string getterName, bool caseSensitive) { MemberConversion.ConvertPropertyReferences(ref code, className, propertyName, setterName, getterName, caseSensitive); }
    /// <summary>
    /// afterName is ref, so the caller gets whatever position ConvertPropertyAccess leaves in it,
    /// for example to continue scanning from there.
    /// </summary>
    internal static void _g968(ref string code, string propertyName, int nameIndex, bool hasGetter, bool hasSetter, bool checkReference, ref int afterName) { MemberConversion.ConvertPropertyAccess(ref code, propertyName, nameIndex, hasGetter, hasSetter, checkReference, ref afterName); }
    /// <summary>
    /// assignmentOperator and value are passed as given, typically the pair IsAssignment returns
    /// through its out parameters.
    /// </summary>
    internal static void _g969(ref string code, string propertyName, int nameIndex, string assignmentOperator, string value, string setterName) { MemberConversion.ConvertToSetter(ref code, propertyName, nameIndex, assignmentOperator, value, setterName); }
    /// <summary>
    /// This member and the next forward the same five arguments to IsAssignment, so either one
    /// gives identical results, including value and assignmentOperator.
    /// </summary>
    internal static bool Copyright_LorriVik_g970(string code, string name, int nameIndex, out string value, out string assignmentOperator) { return MemberConversion.IsAssignment(code, name, nameIndex, out value, out assignmentOperator); }
    internal static bool CopyrightDorbevoSoftware_Solutions_g970(string code, string name, int nameIndex, out string value, out string assignmentOperator) { return MemberConversion.IsAssignment(code, name, nameIndex, out value, out assignmentOperator); }
    internal static void Copyright_LorriVik_g985(ref string code, string castFunction, string typeName) { MemberConversion.ConvertCastFunction(ref code, castFunction, typeName); }
    /// <summary>
    /// code is ref, so the rewritten text replaces the caller's string.
    /// </summary>
    internal static void _g987(ref string code, string memberName, string functionName, string className, int argumentCount) { MemberConversion.ConvertCreatedObjectMemberToFunction(ref code, memberName, functionName, className, argumentCount); }
}
