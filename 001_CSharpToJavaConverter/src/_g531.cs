using System.Collections.Generic;

/// <summary>
/// A record of AssemblyInfoHelper, with the fields its callers read and set.
/// </summary>
internal class _g531
{
	internal string _g532;
	internal char _g533;
	internal char _g534;
	internal List<string> _g536;
	internal string _g537;
	internal List<object> _g538;
	internal List<string> _g539;
	internal object _g541;
	internal string _g542;
	internal object _g543;
	internal List<string> Copyright_LorriVik_g535;
	internal List<object> Copyright_LorriVik_g540;
}
