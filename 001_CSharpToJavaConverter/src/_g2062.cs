/// <summary>
/// A record of StatementConversionHelper, with the fields its callers read and set.
/// </summary>
internal class _g2062
{
	internal string Name;
	internal bool Value1;
	internal bool Value2;
	internal string DefaultValue;
	internal string Value4;
	internal string Value5;
	internal string Value6;
	internal _g721 Value7;
	internal bool Value8;
	internal string _g2066;
	internal string _g428;

	internal _g2062(string name, bool value1, bool value2, string defaultValue, string value4, string value5, string value6, _g721 value7, bool value8)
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
	}
}
