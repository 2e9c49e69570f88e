/// <summary>
/// A record of _a72, with the fields its callers read and set.
/// </summary>
internal class _a154
{
	internal int _a155;

	internal _a154()
	{
	}
}
