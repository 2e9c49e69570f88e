/// <summary>
/// A record of _g2001, with the fields its callers read and set.
/// </summary>
internal class Copyright_LorriVik_g1995
{
	internal string InterfaceName;
	internal string FullName;
	internal int Value2;

	internal Copyright_LorriVik_g1995(string interfaceName, string fullName, int value2)
	{
		InterfaceName = interfaceName;
		FullName = fullName;
		Value2 = value2;
	}
}
