/// <summary>
/// A record of _g524.5, _g524.4, with the fields its callers read and set.
/// </summary>
internal class _g1746
{
	internal string _g1747;
	internal string _g1748;
	internal string _g1749;
	internal bool _g924;
	internal string Copyright_LorriVik_g1750;
}
