/// <summary>
/// A record of _g524.4, _g524.2, with the fields its callers read and set.
/// </summary>
internal class _g786
{
	internal bool _g787;
	internal bool _g788;
}
