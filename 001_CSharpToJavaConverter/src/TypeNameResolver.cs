using System.Collections.Generic;

/// <summary>
/// The type-name matching under the name SharedProjectHelper uses (z_a592's z_a594 in the z_a
/// build); IsMatch calls QualifiedNameMatcher.
/// </summary>
internal static class TypeNameResolver
{
	internal static bool IsMatch(string name, string qualifiedName, string currentNamespace, List<List<string>> importGroups) => QualifiedNameMatcher.MatchesTypeName(name, qualifiedName, currentNamespace, importGroups);
}
