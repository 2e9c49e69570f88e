using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The name AssemblyInventory uses for the assembly helpers: AssemblyInfoHelper's, and for the
/// parameter texts, the default indexers and the member lookup, SharedProjectHelper's (the same
/// helpers in the build of AssemblyInventory). The members follow the calls the per-assembly table
/// of the other build (AssemblyReference) makes at the same places. Each member calls the existing
/// one.
/// </summary>
internal static class AssemblyHelper
{
	internal static void ClearSearchedAssemblies() => SharedProjectHelper.LoadUsingAssemblies();
	internal static bool IsAssemblySearched(string fullName) => AssemblyInfoHelper.IsExcludedAssembly(fullName);
	internal static bool InventoryComplete { get => AssemblyInfoHelper.ExtractionCompleted; set => AssemblyInfoHelper.ExtractionCompleted = value; }
	internal static bool IsPreprocessed(string path) => AssemblyInfoHelper.IsFrameworkAssembly(path);
	internal static Assembly LoadAssembly(string path) => AssemblyInfoHelper.LoadAssembly(path);
	internal static string RemoveGenericArity(string typeName) => AssemblyInfoHelper.GetNonGenericName(typeName);
	internal static bool IsExcludedName(string name) => AssemblyInfoHelper.StartsWithHighCharacter(name);
	internal static BindingFlags MemberFlags => AssemblyInfoHelper.AllMembersBindingFlags;
	internal static MethodInfo GetPropertyAccessor(PropertyInfo property) => AssemblyInfoHelper.GetAccessibleAccessor(property);
	internal static bool IsPropertyAccessor(MethodInfo method) => AssemblyInfoHelper.IsNonPublicMethod(method);
	internal static bool IsIgnoredField(FieldInfo field) => AssemblyInfoHelper.IsNonPublicField(field);
	internal static void getArgumentType(Type type, out string typeName, out string genericArguments, out string arraySuffix) => AssemblyInfoHelper.GetTypeNameParts(type, out typeName, out genericArguments, out arraySuffix);
	internal static string GetParameterTypeName(System.Reflection.ParameterInfo parameter, string typeName) => SharedProjectHelper.GetNameWithDefCommaSeparated(parameter, typeName);
	internal static void addToTypeListIfNotContains(Type type, string typeKey, string fullTypeKey, Dictionary<string, List<IndexerInfo>> indexers, Dictionary<string, List<IndexerInfo>> indexersByFullName) => SharedProjectHelper.AddDefaultIndexers(type, typeKey, fullTypeKey, indexers, indexersByFullName);
	internal static MemberData FindMember(string code, List<MemberData> members) => SharedProjectHelper.ResolveMemberSymbol(code, members);
}
