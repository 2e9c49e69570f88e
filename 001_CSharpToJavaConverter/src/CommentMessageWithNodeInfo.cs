partial class CommentMessageWithNodeInfo
{
	/// <summary>
	/// Each of these four flags is reached through two alias properties below, so a write through
	/// one alias, such as AllowMemberAccessOnResult, is seen through the other, AllowChainedAccess.
	/// </summary>
	internal bool firstFlag;
	internal bool secondFlag;
	internal bool thirdFlag;
	internal bool fourthFlag;
	internal int startIndex;
	internal int endIndex;
	internal bool enabled;
	/// <summary>
	/// Neither constructor sets this, so ArraySuffix reads an empty string until a caller assigns
	/// it.
	/// </summary>
	internal string text = "";

	/// <summary>
	/// Through the aliases, startIndex is MaxArguments and endIndex is MinArguments, so the maximum
	/// is passed before the minimum.
	/// </summary>
	internal CommentMessageWithNodeInfo(bool firstFlag, bool secondFlag, bool thirdFlag, bool fourthFlag, int startIndex, int endIndex, bool enabled)
	{
		this.firstFlag = firstFlag;
		this.secondFlag = secondFlag;
		this.thirdFlag = thirdFlag;
		this.fourthFlag = fourthFlag;
		this.startIndex = startIndex;
		this.endIndex = endIndex;
		this.enabled = enabled;
	}

	/// <summary>
	/// The same with the last switch off.
	/// </summary>
	internal CommentMessageWithNodeInfo(bool firstFlag, bool secondFlag, bool thirdFlag, bool fourthFlag, int startIndex, int endIndex) : this(firstFlag, secondFlag, thirdFlag, fourthFlag, startIndex, endIndex, false)
	{
	}

	// Other names the callers use for the fields above.
	internal ref string ArraySuffix => ref text;
	internal ref bool HasParamsArray => ref enabled;
	internal ref bool AllowMemberAccessOnResult => ref firstFlag;
	internal ref bool RequiresSelfQualifier => ref secondFlag;
	internal ref bool IsTypeRule => ref thirdFlag;
	internal ref bool SkipArgumentCheck => ref fourthFlag;
	internal ref int MaxArguments => ref startIndex;
	internal ref int MinArguments => ref endIndex;
	internal ref bool HasParamsArgument => ref enabled;
	/// <summary>
	/// Each read returns a new shallow copy; every field is a value type or a string, so changes to
	/// the copy leave the original untouched.
	/// </summary>
	internal CommentMessageWithNodeInfo CreateCopy => (CommentMessageWithNodeInfo)MemberwiseClone();
	internal ref bool AllowChainedAccess => ref firstFlag;
	internal ref bool RequireSelfQualifier => ref secondFlag;
	internal ref bool IsVariable => ref thirdFlag;
	internal ref bool SkipScopeChecks => ref fourthFlag;
}
