/// <summary>
/// A record of z_a1309, with the fields its callers read and set.
/// </summary>
internal class z_a773
{
	internal string Value0;
	internal string BaseClass;
	internal object Value2;
	internal object Value3;

	internal z_a773(string value0, string baseClass, object value2, object value3)
	{
		Value0 = value0;
		BaseClass = baseClass;
		Value2 = value2;
		Value3 = value3;
	}

	// Other names the callers use for the fields above.
	internal ref string z_a774 => ref Value0;
	internal ref string z_a775 => ref BaseClass;
}
