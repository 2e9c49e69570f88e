/// <summary>
/// A search flags as AcquireMembers uses it, with the fields its callers read and set.
/// </summary>
internal class SearchFlags
{
	internal object Value0;
	internal bool IsConstructor;
	internal bool Value2;
	internal bool Value3;
	internal int ParameterCount;
	internal int RequiredParameterCount;

	internal SearchFlags(object value0, bool isConstructor, bool value2, bool value3, int parameterCount, int requiredParameterCount)
	{
		Value0 = value0;
		IsConstructor = isConstructor;
		Value2 = value2;
		Value3 = value3;
		ParameterCount = parameterCount;
		RequiredParameterCount = requiredParameterCount;
	}
}
