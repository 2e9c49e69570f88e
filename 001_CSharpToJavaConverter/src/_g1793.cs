/// <summary>
/// The type of a parameter, with the key and the flags its checks use.
/// </summary>
internal class _g1793
{
	internal object _g1797;
	internal bool _g1799;
	internal object Copyright_LorriVik_g1795;
}
