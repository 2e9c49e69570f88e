/// <summary>
/// CodeRuleMatcher under the name AssemblyInfoHelper and AssemblyReference use for it: _g909 finds
/// the next use of a member in the code (FindMatch), Copyright_LorriVik_g910 the next use in class
/// code (FindClassCodeMatch). Each member calls the existing one.
/// </summary>
internal static class _g908
{
	internal static int _g909(string source, string searchText, SearchScope scope, int startIndex, bool isStaticRule, string requiredQualifier, bool allowDerived, string qualifierNamespace, bool matchNameOnly, out string qualifier, out string typeArguments, string contextName, out int matchStart, out int matchEnd, MatchOptions options, bool isCall, bool requireAssignment, CodeSource codeSource) => CodeRuleMatcher.FindMatch(source, searchText, scope, startIndex, isStaticRule, requiredQualifier, allowDerived, qualifierNamespace, matchNameOnly, out qualifier, out typeArguments, contextName, out matchStart, out matchEnd, options, isCall, requireAssignment, codeSource);
	internal static int Copyright_LorriVik_g910(string source, string searchText, SearchScope scope, int startIndex, bool isStaticRule, string requiredQualifier, bool allowDerived, string qualifierNamespace, out string qualifier, string contextName, out int matchStart, out int matchEnd, bool isCall, bool requireAssignment, CodeSource codeSource) => CodeRuleMatcher.FindClassCodeMatch(source, searchText, scope, startIndex, isStaticRule, requiredQualifier, allowDerived, qualifierNamespace, out qualifier, contextName, out matchStart, out matchEnd, isCall, requireAssignment, codeSource);
}
