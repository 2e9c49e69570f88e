/// <summary>
/// The member registry Method_AST under the name ParsingHelper's build uses:
/// _g93 GetInterfaceMethods, ElvaLin_g1245 GetMethodReturnType, Copyright_LorriVik_g1250
/// FindVariable (a local, or a field of the current class). Each member calls the existing one.
/// </summary>
internal static class _g1908
{
	internal static System.Collections.Generic.List<MethodData> _g93(string typeName, int typeArgumentCount) => Method_AST.GetInterfaceMethods(typeName, typeArgumentCount);
	internal static string ElvaLin_g1245(string expression) => Method_AST.GetMethodReturnType(expression);
	internal static FieldData Copyright_LorriVik_g1250(string name) => Method_AST.FindVariable(name);
}
