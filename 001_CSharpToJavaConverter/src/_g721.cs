/// <summary>
/// A record of _g1983, _g524.5, with the fields its callers read and set.
/// </summary>
internal class _g721
{

	internal _g721()
	{
	}
}
