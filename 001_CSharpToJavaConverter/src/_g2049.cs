/// <summary>
/// A record of _g611, with the fields its callers read and set.
/// </summary>
internal class _g2049
{
	internal object _g2061;
}
