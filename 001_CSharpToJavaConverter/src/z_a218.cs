/*
 * Lets code that uses z_a names reach SharedProjectHelper's assembly loading, type-name helpers,
 * partial-type merging, and symbol and type look-ups. Every member is expression-bodied and
 * forwards in the callee's parameter order, so the only state involved is SharedProjectHelper's
 * own.
 */
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The z_a build's name of SharedProjectHelper; its non-private members are numbered in
/// declaration order from z_a219 (UseVSReferences), so z_a223 LastAssemblyResFolder … z_a260
/// GetVariableBaseTypeName. Each member calls the existing one.
/// </summary>
internal static class z_a218
{
	/// <summary>
	/// Both accessors pass through, so a write to z_a223 assigns
	/// SharedProjectHelper.LastAssemblyResFolder directly; no separate copy of the value is held
	/// here.
	/// </summary>
	internal static string z_a223 { get => SharedProjectHelper.LastAssemblyResFolder; set => SharedProjectHelper.LastAssemblyResFolder = value; }
	internal static Assembly z_a229(string assemblyNameOrPath) => SharedProjectHelper.TryLoadAssembly(assemblyNameOrPath);
	internal static string z_a234(string typeName) => SharedProjectHelper.GetNameWithoutArgumentsOrSpaces(typeName);
	internal static bool z_a238(string expression) => SharedProjectHelper.IsStringExpression(expression);
	internal static void z_a239(ref string code, string partialDeclaration) => SharedProjectHelper.RemovePartialKeyword(ref code, partialDeclaration);
	internal static string z_a241(System.Reflection.ParameterInfo parameter, string typeName) => SharedProjectHelper.GetNameWithDefCommaSeparated(parameter, typeName);
	/// <summary>
	/// All nine arguments go through in place; the dictionaries and lists are references, so
	/// whatever the merge adds to them is visible to the caller.
	/// </summary>
	internal static void z_a243(string derivedName, string initialName, string baseType, string baseName, Dictionary<string, TypeDeclInHierarchInfo> types, List<VariableDeclInfo> variables, Dictionary<string, List<VariableDeclInfo>> variablesByType, List<MethodDeclInfo> methods, Dictionary<string, List<MethodDeclInfo>> methodsByType) => SharedProjectHelper.MergeInPartialStubTypes(derivedName, initialName, baseType, baseName, types, variables, variablesByType, methods, methodsByType);
	internal static bool z_a246(string unresolvedName) => SharedProjectHelper.UnknownTypeCanBeList(unresolvedName);
	/// <summary>
	/// Read-only; each read evaluates GetPublicProtectedBindingFlags again rather than keeping a
	/// value.
	/// </summary>
	internal static BindingFlags z_a249 => SharedProjectHelper.GetPublicProtectedBindingFlags;
	/// <summary>
	/// Returns nothing itself: the three results come back only through the out parameters
	/// typeName, initCode and createArrayCode.
	/// </summary>
	internal static void z_a254(string code, out string typeName, out string initCode, out string createArrayCode) => SharedProjectHelper.InferTypeFromExpression(code, out typeName, out initCode, out createArrayCode);
	internal static MethodDeclInfo z_a255(string code, Dictionary<string, List<MethodDeclInfo>> methodsByType, List<MethodDeclInfo> methods) => SharedProjectHelper.ResolveSymbol(code, methodsByType, methods);
	internal static VariableDeclInfo z_a256(string code, List<VariableDeclInfo> locals, Dictionary<string, List<VariableDeclInfo>> variablesByType, List<VariableDeclInfo> variables) => SharedProjectHelper.ResolveVariableSymbol(code, locals, variablesByType, variables);
	/// <summary>
	/// Returns the callee's bool and, through out, the type name, the decorations and the
	/// array-creation text. z_a258 below does the same from variable lists, taking locals before
	/// variablesByType and variables.
	/// </summary>
	internal static bool z_a257(string code, out string typeName, out string decorations, out string arrayCreate, Dictionary<string, List<MethodDeclInfo>> methodsByType, List<MethodDeclInfo> methods) => SharedProjectHelper.TryGetMethodReturnType(code, out typeName, out decorations, out arrayCreate, methodsByType, methods);
	internal static bool z_a258(string code, out string typeName, out string decorations, out string arrayCreate, List<VariableDeclInfo> locals, Dictionary<string, List<VariableDeclInfo>> variablesByType, List<VariableDeclInfo> variables) => SharedProjectHelper.TryGetVariableType(code, out typeName, out decorations, out arrayCreate, locals, variablesByType, variables);
	/// <summary>
	/// z_a259 and z_a260 mirror z_a255 and z_a256: the first of each pair works from method lists
	/// and the second from variable lists, which also take a locals list ahead of the others.
	/// </summary>
	internal static string z_a259(string code, Dictionary<string, List<MethodDeclInfo>> methodsByType, List<MethodDeclInfo> methods) => SharedProjectHelper.GetSymbolBaseTypeName(code, methodsByType, methods);
	internal static string z_a260(string code, List<VariableDeclInfo> locals, Dictionary<string, List<VariableDeclInfo>> variablesByType, List<VariableDeclInfo> variables) => SharedProjectHelper.GetVariableBaseTypeName(code, locals, variablesByType, variables);
}
