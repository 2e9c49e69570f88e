/// <summary>
/// An api static member as ApiAssembly uses it, with the fields its callers read and set.
/// </summary>
internal class ApiStaticMember
{
	internal string PropertyName;
	internal bool Value1;
	internal bool Value2;
	internal bool ReturnsSomething;
	internal bool Value4;
	internal int ParameterCount;
	internal int ParameterCount6;
	internal bool Value7;
	internal bool HasFullTypeName;

	internal ApiStaticMember(string propertyName, bool value1, bool value2, bool returnsSomething, bool value4, int parameterCount, int parameterCount6, bool value7, bool hasFullTypeName)
	{
		PropertyName = propertyName;
		Value1 = value1;
		Value2 = value2;
		ReturnsSomething = returnsSomething;
		Value4 = value4;
		ParameterCount = parameterCount;
		ParameterCount6 = parameterCount6;
		Value7 = value7;
		HasFullTypeName = hasFullTypeName;
	}
}
