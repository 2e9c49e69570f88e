/// <summary>
/// A record of _g272, with the fields its callers read and set.
/// </summary>
internal class _g2227
{
	internal string _g2003;
	internal bool _g989;
	internal string Copyright_LorriVik_g610;
}
