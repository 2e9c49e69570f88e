/// <summary>
/// An interface declaration info as DelegateManager uses it, with the fields its callers read and set.
/// </summary>
internal class InterfaceDeclarationInfo
{
	internal string TypeName;
	internal string BaseTypes;
	internal int Value2;

	internal InterfaceDeclarationInfo(string typeName, string baseTypes, int value2)
	{
		TypeName = typeName;
		BaseTypes = baseTypes;
		Value2 = value2;
	}
}
