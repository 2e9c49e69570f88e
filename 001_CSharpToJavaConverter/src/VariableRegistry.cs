/// <summary>
/// The local variable and field tracker under the name HelperMethods uses; _g1943.cs, the other
/// version of those members, calls the symbol table _g2332 at the same places. Each member calls
/// Method_AST.
/// </summary>
internal static class VariableRegistry
{
	internal static void LookupVariableType(string name, out string typeName, out string typeArguments, out string arraySuffix) => Method_AST.TryGetVariableType(name, out typeName, out typeArguments, out arraySuffix);
	internal static void RegisterVariable(string name, string className, bool isClassMember, string accessModifier, string typeArguments, bool isStatic, string arraySuffix, bool holdsDelegate, bool isProtected, string typeName, bool isConstant, int scopeDepth, bool isTypeParameter, SpecialType specialType) => Method_AST.AddField(name, className, isClassMember, accessModifier, typeArguments, isStatic, arraySuffix, holdsDelegate, isProtected, typeName, isConstant, scopeDepth, isTypeParameter, specialType);
	internal static string GetExpressionType(string expression) => Method_AST.GetVariableTypeName(expression);
	internal static void AnalyzeArgumentUsage(string line, string argument, out bool inRef, out bool inArray, out bool isGetterCall, out bool inParams, out bool inOut, out bool isFileReader) => Method_AST.GetMethodNameType(line, argument, out inRef, out inArray, out isGetterCall, out inParams, out inOut, out isFileReader);
	internal static FieldData GetVariable(string name) => Method_AST.FindVariable(name);
	internal static bool TryGetVariable(string name, out FieldData variable) => (variable = Method_AST.FindVariable(name)) != null;
	// A field the scans registered is met again in the main pass: its type record is built again, as
	// FieldData's constructor builds it, now that the scans know the project's types.
	internal static void RefreshVariable(string name, FieldData variable) => variable.Type = new ReturnTypeInfo(variable.TypeName, variable.GenericArguments, variable.ArraySuffix, variable.HoldsDelegate, new MethodVariable(variable.TypeName, variable.GenericArguments), variable.IsTypeParameter, variable.SpecialType);
}
