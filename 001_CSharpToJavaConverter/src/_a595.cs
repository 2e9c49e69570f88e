/// <summary>
/// A record of CSharpMemberDetails, with the fields its callers read and set.
/// </summary>
internal class _a595
{
	internal OperatorKind OpEquality;

	internal _a595(OperatorKind opEquality)
	{
		OpEquality = opEquality;
	}
}
