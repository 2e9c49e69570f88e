/// <summary>
/// A record of ConversionUtilities, TypeBlacklist, with the fields its callers read and set.
/// </summary>
internal class _a1625
{
	internal object _a1220;
	internal string _a1422;
	internal string _a372;
	internal bool _a684;
}
