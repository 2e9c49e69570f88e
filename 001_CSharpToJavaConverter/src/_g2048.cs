using System.Collections.Generic;

/// <summary>
/// The state of an enum being converted: its flags, the current member value and the value
/// recorded for each member name.
/// </summary>
internal class _g2048
{
	internal bool _g2066;
	internal bool _g2067;
	internal string _g2068;
	internal string _g2069;
	internal Dictionary<string, string> ElvaLin_g2070 = new Dictionary<string, string>();
}
