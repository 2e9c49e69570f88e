/// <summary>
/// The name some callers use for MemberConversion (its member numbers follow MemberConversion's
/// declaration order); each member calls the existing one.
/// </summary>
internal static class Copyright_LorriVik_g1030
{
    /// <summary>
    /// Returns the callee's bool. The language requires the callee to assign isNullConditional, and
    /// that value reaches the caller through the out parameter.
    /// </summary>
    internal static bool _g1033(string code, int nameIndex, string methodName, string propertyName, out bool isNullConditional) { return MemberConversion.IsConvertibleReference(code, nameIndex, methodName, propertyName, out isNullConditional); }
    /// <summary>
    /// code is passed by ref, so the rewritten text lands in the caller's variable. The bool is the
    /// callee's result.
    /// </summary>
    internal static bool _g1034(ref string code, int index, string oldName, string newName) { return MemberConversion.ReplaceDelegateMember(ref code, index, oldName, newName); }
    internal static bool Copyright_LorriVik_g1035(ref string code, int index, string oldName, string newName, int argumentCount) { return MemberConversion.ReplaceMethodName(ref code, index, oldName, newName, argumentCount); }
    /// <summary>
    /// dimensionCount, getterName and setterName go on in the order received.
    /// </summary>
    internal static void _g1036(ref string code, int index, int dimensionCount, string getterName, string setterName) { MemberConversion.ConvertIndexerToMethodCall(ref code, index, dimensionCount, getterName, setterName); }
    /// <summary>
    /// setterName comes before getterName here, the reverse of _g1036. Arguments are passed in the
    /// order received, so callers must keep this order.
    /// </summary>
    internal static void _g1038(ref string code, string className, string propertyName, string setterName, string getterName, bool caseSensitive) { MemberConversion.ConvertPropertyReferences(ref code, className, propertyName, setterName, getterName, caseSensitive); }
}
