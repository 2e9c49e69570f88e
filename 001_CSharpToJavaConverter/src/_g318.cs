/// <summary>
/// A record of _g272, with the fields its callers read and set.
/// </summary>
internal class _g318
{
	internal int _g319;

	internal _g318()
	{
	}
}
