using System.Collections.Generic;

/// <summary>
/// A record of AssemblyReference, with the fields its callers read and set.
/// </summary>
internal class _g1578
{
	internal List<object> Copyright_LorriVik_g1190;
}
