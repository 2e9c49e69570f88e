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

	// Other names the main pass uses for the fields above: the delegate's method signature and its
	// type parameters.
	internal ref string ReturnType => ref _g2266;
	internal ref string Parameters => ref ElvaLin_g2265;
}
