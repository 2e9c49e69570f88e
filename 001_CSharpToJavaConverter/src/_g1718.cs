/// <summary>
/// A record of JavaConversionSupport, with the fields its callers read and set.
/// </summary>
internal class _g1718
{
	internal object _g1719;
	internal object ElvaLin_g1720;

	internal _g1718()
	{
	}
}
