using System.Collections.Generic;

/// <summary>
/// A record of z_a1309, with the fields its callers read and set.
/// </summary>
internal class z_a773
{
	internal string Value0;
	internal string BaseClass;
	internal string Value2;
	internal List<List<string>> Value3;

	internal z_a773(string value0, string baseClass, string value2, List<List<string>> value3)
	{
		Value0 = value0;
		BaseClass = baseClass;
		Value2 = value2;
		Value3 = value3;
	}

	// Other names the callers use for the fields above.
	internal ref string z_a774 => ref Value0;
	internal ref string z_a775 => ref BaseClass;

	// SharedProjectHelper's names: the base's short name, its name as written, the namespace it was
	// named in and the imports there.
	internal ref string ClassName => ref Value0;
	internal ref string NamespaceName => ref BaseClass;
	internal ref string InitialName => ref Value2;
	internal ref List<List<string>> Usings => ref Value3;
}
