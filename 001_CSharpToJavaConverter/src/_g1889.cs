/// <summary>
/// A record of _g1983, with the fields its callers read and set.
/// </summary>
internal class _g1889
{
	internal string Copyright_LorriVik_g1890;
	internal string Value1;
	internal string Value2;

	internal _g1889(string copyright_LorriVik_g1890, string value1, string value2)
	{
		Copyright_LorriVik_g1890 = copyright_LorriVik_g1890;
		Value1 = value1;
		Value2 = value2;
	}
}
