/// <summary>
/// A property as Statement uses it, with the fields its callers read and set.
/// </summary>
internal class Property
{
	internal string VarType;
	internal int TypeParameterCount;
	internal object Value2;
	internal string Value3;
	internal string Value4;
	internal string Value5;
	internal bool Value6;
	internal string Annotations;

	internal Property(string varType, int typeParameterCount, object value2, string value3, string value4, string value5, bool value6, string annotations)
	{
		VarType = varType;
		TypeParameterCount = typeParameterCount;
		Value2 = value2;
		Value3 = value3;
		Value4 = value4;
		Value5 = value5;
		Value6 = value6;
		Annotations = annotations;
	}
}
