/// <summary>
/// A record of _g524.4, _g524.5, with the fields its callers read and set.
/// </summary>
internal class _g2088
{
	internal string DelegateName;
	internal int ParamInsertCount;
	internal object Value2;
	internal string Value3;
	internal string Value4;
	internal string Value5;
	internal bool Value6;
	internal string TypeParameters;
	internal string _g1747;
	internal string _g1748;
	internal string _g1749;
	internal bool _g924;
	internal string Copyright_LorriVik_g1750;

	internal _g2088(string delegateName, int paramInsertCount, object value2, string value3, string value4, string value5, bool value6, string typeParameters)
	{
		DelegateName = delegateName;
		ParamInsertCount = paramInsertCount;
		Value2 = value2;
		Value3 = value3;
		Value4 = value4;
		Value5 = value5;
		Value6 = value6;
		TypeParameters = typeParameters;
	}
}
