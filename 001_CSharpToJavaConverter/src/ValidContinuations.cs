/// <summary>
/// A valid continuations as ExtractTypesFromAssembly uses it, with the fields its callers read and set.
/// </summary>
internal class ValidContinuations
{
	internal bool _methodReturnsObject;
	internal bool Value1;
	internal bool Value2;
	internal bool Value3;
	internal int _methodParameterCount;
	internal int _methodParameterPosition_Max;

	internal ValidContinuations(bool _methodReturnsObject, bool value1, bool value2, bool value3, int _methodParameterCount, int _methodParameterPosition_Max)
	{
		_methodReturnsObject = _methodReturnsObject;
		Value1 = value1;
		Value2 = value2;
		Value3 = value3;
		_methodParameterCount = _methodParameterCount;
		_methodParameterPosition_Max = _methodParameterPosition_Max;
	}
}
