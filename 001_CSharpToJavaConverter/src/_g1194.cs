/// <summary>
/// A record of AssemblyReference, with the fields its callers read and set.
/// </summary>
internal class _g1194
{
	internal string PropertyName;
	internal bool Value1;
	internal bool Value2;
	internal bool HasReturnType;
	internal bool Value4;
	internal int _g1587;
	internal int _g15876;
	internal bool Value7;
	internal bool _g1199;

	internal _g1194(string propertyName, bool value1, bool value2, bool hasReturnType, bool value4, int _g1587, int _g15876, bool value7, bool _g1199)
	{
		PropertyName = propertyName;
		Value1 = value1;
		Value2 = value2;
		HasReturnType = hasReturnType;
		Value4 = value4;
		this._g1587 = _g1587;
		this._g15876 = _g15876;
		Value7 = value7;
		this._g1199 = _g1199;
	}
}
