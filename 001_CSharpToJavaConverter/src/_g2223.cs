/// <summary>
/// A record of _g336, with the fields its callers read and set.
/// </summary>
internal class _g2223
{
	internal int _g2238;
	internal string _g626;
}
