using System.Collections.Generic;

/// <summary>
/// A record of AssemblyReference, with the fields its callers read and set.
/// </summary>
internal class _g1578
{
	internal List<_g1194> Copyright_LorriVik_g1190;
}
