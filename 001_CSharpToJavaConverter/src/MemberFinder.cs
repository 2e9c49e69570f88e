/// <summary>
/// The search for a member's uses in a line that the member tracker (Method_AST) calls under this
/// name; each member calls CodeRuleMatcher, which takes one more flag, the call form, here off, as
/// the tracker's other version (MemberTracker) passes it.
/// </summary>
internal static class MemberFinder
{
	internal static int FindMemberUsage(string code, string name, MemberScope scope, int startIndex, bool isStatic, string declaringType, bool isGenericDeclaringType, string genericTypeArguments, bool matchNameOnly, out string qualifier, out string typeArguments, string className, out int qualifierStart, out int memberEnd, MatchOptions options, bool requireAssignment, CodeSource codeSource) => CodeRuleMatcher.FindMatch(code, name, scope, startIndex, isStatic, declaringType, isGenericDeclaringType, genericTypeArguments, matchNameOnly, out qualifier, out typeArguments, className, out qualifierStart, out memberEnd, options, false, requireAssignment, codeSource);
	internal static int FindFieldUsage(string code, string name, MemberScope scope, int startIndex, bool isStatic, string declaringType, bool isGenericDeclaringType, string genericTypeArguments, out string qualifier, string className, out int qualifierStart, out int memberEnd, bool requireAssignment, CodeSource codeSource) => CodeRuleMatcher.FindClassCodeMatch(code, name, scope, startIndex, isStatic, declaringType, isGenericDeclaringType, genericTypeArguments, out qualifier, className, out qualifierStart, out memberEnd, false, requireAssignment, codeSource);
}
