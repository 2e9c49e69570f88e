/// <summary>
/// A static field parameter as DelegateManager uses it, with the fields its callers read and set.
/// </summary>
internal class StaticFieldParameter
{
	internal string Name;
	internal bool Value1;
	internal bool Value2;
	internal bool UseAssignmentData;
	internal bool Value4;
	internal int ParameterCount;
	internal int ParameterCount6;
	internal bool Value7;
	internal bool IsReadOnly;

	internal StaticFieldParameter(string name, bool value1, bool value2, bool useAssignmentData, bool value4, int parameterCount, int parameterCount6, bool value7, bool isReadOnly)
	{
		Name = name;
		Value1 = value1;
		Value2 = value2;
		UseAssignmentData = useAssignmentData;
		Value4 = value4;
		ParameterCount = parameterCount;
		ParameterCount6 = parameterCount6;
		Value7 = value7;
		IsReadOnly = isReadOnly;
	}
}
