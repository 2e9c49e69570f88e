/// <summary>
/// The registry of the project's types and using imports under the name the type scans (_g272.cs)
/// use; its members are numbered in ProjectTypes order (_g397 ResetState, _g400
/// AddProjectNamespaceParts, _g402 AddTypeToProject, _g410 StoreTypeName). Each member calls
/// ProjectTypes.
/// </summary>
internal static class _g396
{
	internal static void _g397() => ProjectTypes.ResetState();
	internal static void Copyright_LorriVik_g400(string namespaceName) => ProjectTypes.AddProjectNamespaceParts(namespaceName);
	internal static void _g402(string namespaceName, string typeName, string typeDetail) => ProjectTypes.AddTypeToProject(namespaceName, typeName, typeDetail);
	internal static void Copyright_LorriVik_g410(string importName) => ProjectTypes.StoreTypeName(importName);
}
