/// <summary>
/// A discrepancy list as ConvertProjectOrDirectory uses it, with the fields its callers read and set.
/// </summary>
internal class DiscrepancyList
{
	internal bool Value0;

	internal DiscrepancyList(bool value0)
	{
		Value0 = value0;
	}
}
