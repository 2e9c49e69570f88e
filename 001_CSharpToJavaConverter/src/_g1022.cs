/// <summary>
/// The member-reference rules under the name the framework type map (_g54.cs) and the member
/// conversion of _g1388.cs use: _g1026 SplitMemberReference, _g1027 IsValidMemberForm. Each member
/// calls the existing one in CodeRuleMatcher.
/// </summary>
internal static class _g1022
{
	internal static void _g1026(ref string source, out string memberName, out string qualifier, out bool isQualified, out bool hadGetCall) => CodeRuleMatcher.SplitMemberReference(ref source, out memberName, out qualifier, out isQualified, out hadGetCall);
	internal static bool _g1027(string source, MemberKind memberKind, string memberName, int maxArguments, int minArguments, bool allowPropertyCall, out bool hasIndexer) => CodeRuleMatcher.IsValidMemberForm(source, memberKind, memberName, maxArguments, minArguments, allowPropertyCall, out hasIndexer);
}
