/// <summary>
/// The library type checks of the registry of project types (ProjectTypes): IsKnownNamespace a
/// full type name with its number of type parameters in the framework store, IsBuiltInType and
/// IsKeywordType a type name in the framework store and in the referenced store (the twin
/// ClassNamespaceAssemblyTracker's "System" and "PdfSharp" keywords). Each member calls the store
/// TargetLanguage holds.
/// </summary>
internal static class KnownTypes
{
	internal static bool IsKnownNamespace(string typeName, int typeArgumentCount) => TargetLanguage.FrameworkTypes.HasType(typeName, typeArgumentCount);
	internal static bool IsBuiltInType(string typeName) => TargetLanguage.FrameworkTypes.HasType(typeName);
	internal static bool IsKeywordType(string typeName) => TargetLanguage.ReferencedTypes.HasType(typeName);
}
