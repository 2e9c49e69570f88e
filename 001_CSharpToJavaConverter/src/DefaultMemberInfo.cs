/// <summary>
/// A default member info as DetRegistry uses it, with the fields its callers read and set.
/// </summary>
internal class DefaultMemberInfo
{
	internal string Name;
	internal int Length;
	internal int Length2;
	internal string ShallowName;
	internal int Value4;
	internal bool IsParameterArrayAttribute;
	internal string PropertyName;

	internal DefaultMemberInfo(string name, int length, int length2, string shallowName, int value4, bool isParameterArrayAttribute)
	{
		Name = name;
		Length = length;
		Length2 = length2;
		ShallowName = shallowName;
		Value4 = value4;
		IsParameterArrayAttribute = isParameterArrayAttribute;
	}
}
