/// <summary>
/// An indexed property of a library type: its name, how many index arguments it takes and the type
/// it returns.
/// </summary>
internal class PropertySignatureInfo
{
	internal string Name;
	internal int ParameterCount;
	internal string PropertyTypeName;

	internal PropertySignatureInfo(string name, int parameterCount, string propertyTypeName)
	{
		Name = name;
		ParameterCount = parameterCount;
		PropertyTypeName = propertyTypeName;
	}
}
