using System.Collections.Generic;

/// <summary>
/// A record of _g2001, with the fields its callers read and set.
/// </summary>
internal class Copyright_LorriVik_g1980
{
	internal string InterfaceName;
	internal string FullName;
	internal object Value2;
	internal List<string> TypeParameters;
	internal string _g1111;
	internal object _g1983;
	internal List<_g727> _g1984;

	internal Copyright_LorriVik_g1980(string interfaceName, string fullName, object value2, List<string> typeParameters)
	{
		InterfaceName = interfaceName;
		FullName = fullName;
		Value2 = value2;
		TypeParameters = typeParameters;
	}
}
