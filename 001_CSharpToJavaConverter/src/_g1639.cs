using System.Collections.Generic;

/// <summary>
/// A record of _g2001, with the fields its callers read and set.
/// </summary>
internal class _g1639
{
	internal bool _g1103;
	internal List<_g1963> _g1107;
	internal object _g1113;
	internal bool _g1641;
	internal bool _g1642;
	internal int _g1643;
	internal object _g1646;
	internal string _g371;
	internal object Copyright_LorriVik_g1645;
}
