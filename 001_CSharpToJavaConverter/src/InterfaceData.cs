/// <summary>
/// An interface data as Method_AST uses it, with the fields its callers read and set.
/// </summary>
internal class InterfaceData
{
	internal string InterfaceName;
	internal string BaseTypes;
	internal int Value2;

	internal InterfaceData(string interfaceName, string baseTypes, int value2)
	{
		InterfaceName = interfaceName;
		BaseTypes = baseTypes;
		Value2 = value2;
	}
}
