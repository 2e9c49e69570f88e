/// <summary>
/// Whether a short or partly qualified name means the given full type name, in the current
/// namespace and imports (QualifiedNameMatcher, as _g1543's _g1596 in the _g524 build).
/// </summary>
internal static partial class TypeNames
{
    internal static bool AreEquivalent(string typeName, string fullTypeName) => QualifiedNameMatcher.MatchesTypeName(typeName, fullTypeName);
}
