/// <summary>
/// A record of FrameworkTypeHelper, with the fields its callers read and set.
/// </summary>
internal class _a391
{
	internal string Value0;
	internal string Value1;
	internal string Value2;
	internal int Value3;

	internal _a391(string value0, string value1, string value2, int value3)
	{
		Value0 = value0;
		Value1 = value1;
		Value2 = value2;
		Value3 = value3;
	}
}
