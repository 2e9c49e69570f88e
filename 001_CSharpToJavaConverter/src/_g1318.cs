/// <summary>
/// A record of AssemblyInfoHelper, with the fields its callers read and set.
/// </summary>
internal class _g1318
{
	internal string _g1319;
	internal string Copyright_LorriVik_g1320;

	internal _g1318()
	{
	}
}
