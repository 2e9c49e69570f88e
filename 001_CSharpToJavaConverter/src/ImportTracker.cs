using Java_Target;

/// <summary>
/// The name the converter uses for the import and namespace steps; each member calls the existing
/// one in TargetSnippets or ProjectTypes.
/// </summary>
internal static class ImportTracker
{
    internal static void ConvertGenericReferences(ref string line) { TargetSnippets.ConvertPrimitiveTypeArguments(ref line); }
    internal static void ConvertTypeReferences(ref string line, bool isDeclaration) { ProjectTypes.ConvertTypesFromMissingNamespace(ref line, isDeclaration); }
    internal static bool IsUserNamespace(string namespaceName) { return ProjectTypes.TypeIsInProject(namespaceName); }
    internal static void MarkImported(string namespaceName) { ProjectTypes.StoreTypeName(namespaceName); }
}
