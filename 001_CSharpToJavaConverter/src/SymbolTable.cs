using System.Collections.Generic;

/// <summary>
/// The symbol table under the name TargetLanguage (z_a989.cs) uses: each member calls the symbol
/// collector z_a1309, which holds the variables, members, delegates, interfaces and indexers
/// gathered by its scan passes.
/// </summary>
internal static class SymbolTable
{
	internal static bool IsLocalVariable(string name) => z_a1309.z_a128(name);
	internal static bool IsCurrentClassVariable(string name, out bool isStatic) => z_a1309.z_a131(name, out isStatic);
	internal static bool IsGlobalVariableOfClass(string name, string className) => z_a1309.z_a127(name, className);
	internal static string ClassVariableType(string name, string className) => z_a1309.z_a130(name, className);
	internal static string LocalVariableType(string name) => z_a1309.z_a129(name);
	internal static string VariableType(string name) => z_a1309.z_a1327(name);
	internal static bool HasIndexer(string typeName) => z_a1309.z_a890(typeName);
	internal static List<IndexerInfo> GetIndexers(string typeName) => z_a1309.z_a891(typeName);
	internal static bool IsInterface(string typeName) => z_a1309.z_a893(typeName);
	internal static bool IsClass(string typeName) => z_a1309.z_a1367(typeName);
	internal static bool IsDelegate(string name, out bool isStatic) => z_a1309.z_a77(name, out isStatic);
	internal static bool IsDelegate(string name, out bool isStatic, out string fullName) => z_a1309.z_a77(name, out isStatic, out fullName);
	internal static bool IsTypeParameter(string typeName) => z_a1309.z_a1363(typeName);
	internal static bool IsStaticReference(string code) => z_a1309.z_a132(code);
	// z_a1326 reads a variable's numeric flag and z_a1340 a method's; z_a1330 and z_a1331 read their
	// nullable flag (TypeInfo's z_a1225).
	internal static bool IsIntegerVariable(string expression) => z_a1309.z_a1326(expression);
	internal static bool IsIntegerMethod(string expression) => z_a1309.z_a1340(expression, out _);
	internal static bool IsProperty(string code, out bool isStatic) => z_a1309.z_a898(code, out isStatic);
	// SharedProjectHelper's names (FrameworkTypeHelper's _a1663 at the same places): the known
	// declared type, a variable's and a method's type parts, and their type names.
	internal static bool IsKnownNamespace(string typeName) => z_a1309.z_a1345(typeName);
	internal static bool GetQueryExpressionType(string expression, out string typeName, out string typeArguments, out string arraySuffix) => z_a1309.z_a258(expression, out typeName, out typeArguments, out arraySuffix);
	internal static bool GetExpressionType(string expression, out string typeName, out string typeArguments, out string arraySuffix) => z_a1309.z_a257(expression, out typeName, out typeArguments, out arraySuffix);
	internal static string GetLocalTypeName(string expression) => z_a1309.z_a1327(expression);
	internal static string GetMemberTypeName(string expression) => z_a1309.z_a1355(expression);

	internal static void ParseDimensions(string declaration, bool option, ref int parameterCount, ref int requiredCount, ref PointerDimension[] parameters) => z_a1309.z_a1346(declaration, option, ref parameterCount, ref requiredCount, ref parameters);
}
