/// <summary>
/// A record of JavaConversionSupport, with the fields its callers read and set.
/// </summary>
internal class ElvaLin_g1750
{
	internal string _g1763;
}
