/// <summary>
/// A record of _g1983, with the fields its callers read and set.
/// </summary>
internal class _g956
{
	internal string _g957;
	internal bool _g959;
	internal int _g961;
	internal string _g963;
	internal bool _g964;
}
