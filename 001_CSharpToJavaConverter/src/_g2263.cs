/// <summary>
/// A record of _g706.3, _g272, with the fields its callers read and set.
/// </summary>
internal class _g2263
{
	internal string _g2266;
	internal string _g2267;
	internal object _g2268;
	internal bool _g988;
	internal string ElvaLin_g2265;
}
