/// <summary>
/// Type name matching under the name MemberLookup uses (QualifiedNameMatcher's order, as _g1297 in a
/// _g build: _g1299 the match with the library's imports, _g1300 the match through an additional
/// import, _g1301 the match in the current namespace and imports, _g1305 the qualifier); each
/// member calls QualifiedNameMatcher.
/// </summary>
internal static class NameMatching
{
	internal static bool IsSuffixMatch(string name, string qualifiedName) => QualifiedNameMatcher.MatchesTypeNameWithSecondaryImports(name, qualifiedName);
	internal static bool IsPrefixMatch(string name, string qualifiedName) => QualifiedNameMatcher.MatchesAnyAdditionalImport(name, qualifiedName);
	internal static bool IsMatch(string name, string qualifiedName) => QualifiedNameMatcher.MatchesTypeName(name, qualifiedName);
	internal static bool IsMatch(string name, string qualifiedName, string scope, System.Collections.Generic.List<System.Collections.Generic.List<string>> imports) => QualifiedNameMatcher.MatchesTypeName(name, qualifiedName, scope, imports);
	internal static string GetQualifier(string expression) => QualifiedNameMatcher.GetQualifier(expression);
}
