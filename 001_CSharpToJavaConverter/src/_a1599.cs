/// <summary>
/// A record of ConversionUtilities, TypeBlacklist, with the fields its callers read and set.
/// </summary>
internal class _a1599
{
	internal object _a1612;
	internal string _a372;
}
