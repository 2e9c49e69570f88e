using System.Collections.Generic;

/// <summary>
/// A converted type info as Method_AST uses it, with the fields its callers read and set.
/// </summary>
internal class ConvertedTypeInfo
{
	internal string InterfaceName;
	internal string BaseTypes;
	internal TypeKind InterfaceType;
	internal List<string> TypeParameters;
	internal TypeKind Kind;
	internal string Name;
	internal List<OperatorInfo> Operators;

	internal ConvertedTypeInfo(string interfaceName, string baseTypes, TypeKind interfaceType, List<string> typeParameters)
	{
		InterfaceName = interfaceName;
		BaseTypes = baseTypes;
		InterfaceType = interfaceType;
		TypeParameters = typeParameters;
	}
}
