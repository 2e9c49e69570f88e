/// <summary>
/// A record of _g2001, with the fields its callers read and set.
/// </summary>
internal class _g1634
{
	internal object _g1636;
	internal object _g1637;
	internal object _g849;
	internal object Copyright_LorriVik_g1635;
}
