/// <summary>
/// A record of _g54, with the fields its callers read and set.
/// </summary>
internal class _g864
{
	internal object Copyright_LorriVik_g60;

	internal _g864(object copyright_LorriVik_g60)
	{
		Copyright_LorriVik_g60 = copyright_LorriVik_g60;
	}
}
