/// <summary>
/// An inherited member as MethodReferenceConverter uses it, with the fields its callers read and set.
/// </summary>
internal class InheritedMember
{
	internal string Name;
	internal bool Value1;
	internal bool Value2;
	internal bool HasReturnType;
	internal bool Value4;
	internal int ParameterCount;
	internal int ParameterCount6;
	internal bool Value7;
	internal bool IsFunctional;

	internal InheritedMember(string name, bool value1, bool value2, bool hasReturnType, bool value4, int parameterCount, int parameterCount6, bool value7, bool isFunctional)
	{
		Name = name;
		Value1 = value1;
		Value2 = value2;
		HasReturnType = hasReturnType;
		Value4 = value4;
		ParameterCount = parameterCount;
		ParameterCount6 = parameterCount6;
		Value7 = value7;
		IsFunctional = isFunctional;
	}
}
