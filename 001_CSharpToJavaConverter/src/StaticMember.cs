/// <summary>
/// A static member as ReflectedLibrary uses it, with the fields its callers read and set.
/// </summary>
internal class StaticMember
{
	internal string MappedName;
	internal bool Value1;
	internal bool Value2;
	internal bool HasReturn;
	internal bool Value4;
	internal int ParameterCount;
	internal int ParameterCount6;
	internal bool Value7;
	internal bool HasArraySuffix;

	internal StaticMember(string mappedName, bool value1, bool value2, bool hasReturn, bool value4, int parameterCount, int parameterCount6, bool value7, bool hasArraySuffix)
	{
		MappedName = mappedName;
		Value1 = value1;
		Value2 = value2;
		HasReturn = hasReturn;
		Value4 = value4;
		ParameterCount = parameterCount;
		ParameterCount6 = parameterCount6;
		Value7 = value7;
		HasArraySuffix = hasArraySuffix;
	}
}
