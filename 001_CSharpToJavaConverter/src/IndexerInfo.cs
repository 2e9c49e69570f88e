/// <summary>
/// An indexer of a type: its name (such as "Item" or "Chars"), how many index arguments it takes and
/// what it returns.
/// </summary>
internal class IndexerInfo
{
	internal string Name;
	internal int ParameterCount;
	internal int RequiredParameterCount;
	internal string TypeName = "";
	internal int GenericParameterPosition = -1;
	internal bool IsParamArray;
	internal bool ReturnsObject;

	internal IndexerInfo(string name, int parameterCount, bool returnsObject)
	{
		Name = name;
		ParameterCount = parameterCount;
		RequiredParameterCount = parameterCount;
		ReturnsObject = returnsObject;
	}

	internal IndexerInfo(string name, int parameterCount, int requiredParameterCount, string typeName, int genericParameterPosition, bool isParamArray)
	{
		Name = name;
		ParameterCount = parameterCount;
		RequiredParameterCount = requiredParameterCount;
		TypeName = typeName;
		GenericParameterPosition = genericParameterPosition;
		IsParamArray = isParamArray;
	}

	// Other names the callers use for the fields above.
	internal ref string z_a200 => ref Name;
	internal ref int z_a201 => ref ParameterCount;
	internal ref bool z_a202 => ref ReturnsObject;
	internal ref int Constraint => ref ParameterCount;
}
