/// <summary>
/// The name MemberConversions uses for the wrapper name of a primitive type and the member
/// conversion on a value of it (TargetSnippets, the _g524 build's _g797._g838 and _g797._g857);
/// each member calls the existing one.
/// </summary>
internal static class VariableTypes
{
    internal static string DeclaredType(string typeName) { return Java_Target.TargetSnippets.GetWrapperTypeName(typeName); }
    internal static void ConvertReference(ref string code, string expression, bool isCallResult, ref int start, ref int end, string primitiveType, string wrapperType, bool checkLiterals, out bool replacedWithWrapper) { Java_Target.TargetSnippets.ConvertWrapperMemberAccess(ref code, expression, isCallResult, ref start, ref end, primitiveType, wrapperType, checkLiterals, out replacedWithWrapper); }
}
