/// <summary>
/// A optional parameter options as ApiAssembly uses it, with the fields its callers read and set.
/// </summary>
internal class OptionalParameterOptions
{
	internal bool IsFunction;
	internal bool Value1;
	internal bool Value2;
	internal bool Value3;
	internal int ParameterCount;
	internal int ParameterCount5;
	internal bool Value6;

	internal OptionalParameterOptions(bool isFunction, bool value1, bool value2, bool value3, int parameterCount, int parameterCount5, bool value6)
	{
		IsFunction = isFunction;
		Value1 = value1;
		Value2 = value2;
		Value3 = value3;
		ParameterCount = parameterCount;
		ParameterCount5 = parameterCount5;
		Value6 = value6;
	}
}
