/// <summary>
/// A record of _g2001, with the fields its callers read and set.
/// </summary>
internal class _g1991
{
	internal object Copyright_LorriVik_g1635;
	internal object _g1636;
	internal object _g1637;
	internal object _g849;

	internal _g1991(object copyright_LorriVik_g1635, object _g1636, object _g1637, object _g849)
	{
		Copyright_LorriVik_g1635 = copyright_LorriVik_g1635;
		this._g1636 = _g1636;
		this._g1637 = _g1637;
		this._g849 = _g849;
	}
}
