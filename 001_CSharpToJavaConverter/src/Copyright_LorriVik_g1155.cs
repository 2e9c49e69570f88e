/// <summary>
/// The type-name match under the name AssemblyInfoHelper uses (QualifiedNameMatcher, as _g1442's
/// _g1492 in another build): whether a name written in the code stands for the qualified type.
/// Each member calls the existing one.
/// </summary>
internal static class Copyright_LorriVik_g1155
{
	internal static bool _g1159(string name, string qualifiedName) => QualifiedNameMatcher.MatchesTypeName(name, qualifiedName);
}
