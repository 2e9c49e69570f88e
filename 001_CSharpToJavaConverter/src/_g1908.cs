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
	// LanguageSettings's names, where TargetLanguage asks the symbol table (SymbolTable) at the same
	// places: a delegate, a static reference and a type with an indexer; and AssemblyInfoHelper's
	// test that the code declares a method of the name.
	internal static bool _g102(string name, out bool isStatic) => SymbolTable.IsDelegate(name, out isStatic);
	internal static bool _g102(string name, out bool isStatic, out string fullName) => SymbolTable.IsDelegate(name, out isStatic, out fullName);
	internal static bool _g1264(string code) => SymbolTable.IsStaticReference(code);
	internal static bool _g114(string typeName) => SymbolTable.HasIndexer(typeName);
	internal static bool Copyright_LorriVik_g1230(string name) => Method_AST.IsMethodName(name);
}
