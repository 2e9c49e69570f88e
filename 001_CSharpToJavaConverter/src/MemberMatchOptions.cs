/// <summary>
/// Holds the switches IsExcludedMatch reads during a member search: chained access, a required self
/// qualifier, variable versus call, skipping scope checks, and argument-count bounds, applied only
/// when MaxArguments exceeds zero.
/// </summary>
internal class MemberMatchOptions
{
	internal bool AllowChainedAccess;

	internal bool RequireSelfQualifier;

	internal bool IsVariable;

	internal bool SkipScopeChecks;

	internal int MaxArguments;

	internal int MinArguments;

	internal MemberMatchOptions(bool allowChainedAccess, bool requireSelfQualifier, bool isVariable, bool skipScopeChecks, int maxArguments, int minArguments)
	{
		AllowChainedAccess = allowChainedAccess;
		RequireSelfQualifier = requireSelfQualifier;
		IsVariable = isVariable;
		SkipScopeChecks = skipScopeChecks;
		MaxArguments = maxArguments;
		MinArguments = minArguments;
	}
}
