/// <summary>
/// A class member info as Method_AST uses it, with the fields its callers read and set.
/// </summary>
internal class ClassMemberInfo
{
	internal string Name;
	internal bool Value1;
	internal bool Value2;
	internal bool IsMethod;
	internal bool Value4;
	internal int ParameterCount;
	internal int OverloadIndex;
	internal bool Value7;
	internal bool IsIndexed;

	internal ClassMemberInfo(string name, bool value1, bool value2, bool isMethod, bool value4, int parameterCount, int overloadIndex, bool value7, bool isIndexed)
	{
		Name = name;
		Value1 = value1;
		Value2 = value2;
		IsMethod = isMethod;
		Value4 = value4;
		ParameterCount = parameterCount;
		OverloadIndex = overloadIndex;
		Value7 = value7;
		IsIndexed = isIndexed;
	}
}
