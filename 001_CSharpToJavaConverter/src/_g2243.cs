/// <summary>
/// A record of _g1943, with the fields its callers read and set.
/// </summary>
internal class _g2243
{
	internal string Name;
	internal bool Value1;
	internal bool Value2;
	internal string DefaultValue;
	internal string Value4;
	internal string Value5;
	internal string Value6;
	internal int Value7;
	internal int Value8;
	internal object Value9;
	/// <summary>
	/// The constructor does not set this field or _g626, so both stay null until a caller assigns
	/// them.
	/// </summary>
	internal string _g2248;
	internal string _g626;

	/// <summary>
	/// Each argument is stored unchanged in its matching field, with no checks, so null strings or
	/// a null object are kept as passed.
	/// </summary>
	internal _g2243(string name, bool value1, bool value2, string defaultValue, string value4, string value5, string value6, int value7, int value8, object value9)
	{
		Name = name;
		Value1 = value1;
		Value2 = value2;
		DefaultValue = defaultValue;
		Value4 = value4;
		Value5 = value5;
		Value6 = value6;
		Value7 = value7;
		Value8 = value8;
		Value9 = value9;
	}
}
