/// <summary>
/// A record of _g272, with the fields its callers read and set.
/// </summary>
internal class _g2194
{
	internal string Copyright_LorriVik_g610;
}
