/// <summary>
/// A record of _g336, with the fields its callers read and set.
/// </summary>
internal class _g2014
{
	internal BlockType Copyright_LorriVik_g2010;
}
