using System.Collections.Generic;

/// <summary>
/// The type tests under the names AssemblyInventory uses: whether a member of a type is hidden at a
/// reference (the reference does not match the type), and whether a type name reaches a type from
/// the current namespace and imports. Each member calls TypeMatching.
/// </summary>
internal static class ScopeResolver
{
	internal static bool IsShadowed(VariableScope scope, string targetType, bool isTypeName, string expression, string contextType, string currentNamespace, List<List<string>> importedNamespaces, CodeOrigin assemblyKind) => TypeMatching.IsTypeMismatch(scope, targetType, isTypeName, expression, contextType, currentNamespace, importedNamespaces, assemblyKind);
	internal static bool IsVisibleType(string typeName, string fullTypeName, string currentNamespace, List<List<string>> importedNamespaces) => TypeMatching.TypeNamesMatch(typeName, fullTypeName, currentNamespace, importedNamespaces);
}
