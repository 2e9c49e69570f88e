using System.Collections.Generic;

/// <summary>
/// The type-name matching under its _a build name (_a850 JoinNameStack, _a851 MatchesTypeName with
/// namespace and import groups); each member calls QualifiedNameMatcher.
/// </summary>
internal static class _a849
{
	internal static bool _a851(string name, string qualifiedName, string currentNamespace, List<List<string>> importGroups) => QualifiedNameMatcher.MatchesTypeName(name, qualifiedName, currentNamespace, importGroups);
}
