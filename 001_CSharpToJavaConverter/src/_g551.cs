/*
 * These are AssemblyReference's names for AssemblyInfoHelper's assembly and reflection helpers.
 * Each member passes straight through with no state or checks of its own, so arguments, null
 * handling and out values are exactly AssemblyInfoHelper's.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The assembly helpers under the name AssemblyReference uses for them, numbered in
/// AssemblyInfoHelper's declaration order. Each member calls the existing one in AssemblyInfoHelper.
/// </summary>
internal static class _g551
{
	internal static Assembly _g562(string assemblyName) => AssemblyInfoHelper.LoadAssembly(assemblyName);
	internal static bool _g563(string assemblyName) => AssemblyInfoHelper.IsFrameworkAssembly(assemblyName);
	internal static string _g568(string typeName) => AssemblyInfoHelper.GetNonGenericName(typeName);
	/// <summary>
	/// Both the bool result and the two stripped names come straight from TryStripInterfacePrefix,
	/// so its rules decide whether the out values mean anything when it returns false.
	/// </summary>
	internal static bool _g569(Type type, string typeName, string fullTypeName, out string strippedName, out string strippedFullName) => AssemblyInfoHelper.TryStripInterfacePrefix(type, typeName, fullTypeName, out strippedName, out strippedFullName);
	internal static void Copyright_LorriVik_g570(Type type, out string typeName, out string genericArguments, out string arraySuffix) => AssemblyInfoHelper.GetTypeNameParts(type, out typeName, out genericArguments, out arraySuffix);
	internal static bool _g571(string typeName) => AssemblyInfoHelper.StartsWithHighCharacter(typeName);
	/// <summary>
	/// _g456._g482 forwards to this same method, so both names give the same default value text for
	/// a parameter.
	/// </summary>
	internal static string _g574(System.Reflection.ParameterInfo parameter) => AssemblyInfoHelper.GetDefaultValueText(parameter);
	/// <summary>
	/// Expression-bodied properties run their getter on every read, so none of the property members
	/// here cache a value: each read returns what AssemblyInfoHelper reports at that moment.
	/// </summary>
	internal static bool Copyright_LorriVik_g575 => AssemblyInfoHelper.BypassResolutionDialogs;
	internal static HashSet<string> _g577 => AssemblyInfoHelper.ObjectMembers;
	internal static MethodInfo _g579(PropertyInfo property) => AssemblyInfoHelper.GetAccessibleAccessor(property);
	internal static BindingFlags Copyright_LorriVik_g580 => AssemblyInfoHelper.AllMembersBindingFlags;
	internal static bool _g584(MethodInfo method) => AssemblyInfoHelper.IsNonPublicMethod(method);
	internal static bool Copyright_LorriVik_g585(FieldInfo field) => AssemblyInfoHelper.IsNonPublicField(field);
	internal static void _g587(Type type, out string name, out string fullName) => AssemblyInfoHelper.GetTypeNames(type, out name, out fullName);
	internal static void _g588(Type type, out string baseName, out string baseFullName) => AssemblyInfoHelper.GetBaseTypeNames(type, out baseName, out baseFullName);
	internal static bool _g589(string typeName) => AssemblyInfoHelper.IsXmlCollectionType(typeName);
	internal static void Copyright_LorriVik_g595(System.Reflection.ParameterInfo parameter, out bool isByRef, out bool isOut) => AssemblyInfoHelper.GetParameterModifiers(parameter, out isByRef, out isOut);
}
