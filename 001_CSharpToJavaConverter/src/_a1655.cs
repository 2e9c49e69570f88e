/// <summary>
/// A record of _a462, with the fields its callers read and set.
/// </summary>
internal class _a1655
{
	internal string _a1657;
	internal string _a1658;
	internal bool _a683;

	internal _a1655()
	{
	}
}
