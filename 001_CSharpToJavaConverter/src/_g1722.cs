/// <summary>
/// A record of JavaConversionSupport, with the fields its callers read and set.
/// </summary>
internal class _g1722
{
	internal object _g1719;
	internal HeaderParseState _g1723;
	internal object _g1724;
}
