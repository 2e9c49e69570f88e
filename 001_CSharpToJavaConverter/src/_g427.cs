/// <summary>
/// A record of _g1983, with the fields its callers read and set.
/// </summary>
internal class _g427
{
	internal object _g428;
	internal object _g429;
	internal object Copyright_LorriVik_g430;
	internal object _g433;
	internal object _g434;
	internal object _g431;
	internal object Copyright_LorriVik_g435;

	internal _g427(object _g428, object _g429, object copyright_LorriVik_g430, object _g433, object _g434, object _g431, object copyright_LorriVik_g435)
	{
		this._g428 = _g428;
		this._g429 = _g429;
		Copyright_LorriVik_g430 = copyright_LorriVik_g430;
		this._g433 = _g433;
		this._g434 = _g434;
		this._g431 = _g431;
		Copyright_LorriVik_g435 = copyright_LorriVik_g435;
	}
}
