using System.Collections.Generic;

/// <summary>
/// A record of _g1943, with the fields its callers read and set.
/// </summary>
internal class _g2048
{
	internal bool _g2066;
	internal bool _g2067;
	internal string _g2068;
	internal string _g2069;
	internal List<var> ElvaLin_g2070;
}
