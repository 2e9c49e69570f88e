/// <summary>
/// A return type info as Method_AST, HelperMethods use it, with the fields its callers read and set.
/// </summary>
internal class ReturnTypeInfo
{
	internal string TypeName;
	internal string GenericArguments;
	internal string ArraySuffix;
	internal bool IsDelegate;
	internal GenericTypeIndexes Types;
	internal bool IsTypeParameter;
	internal object None;
	internal string ReturnBaseType;
	internal string ReturnTypeArguments;
	internal string ReturnArraySuffix;

	internal ReturnTypeInfo(string typeName, string genericArguments, string arraySuffix, bool isDelegate, GenericTypeIndexes types, bool isTypeParameter, object none)
	{
		TypeName = typeName;
		GenericArguments = genericArguments;
		ArraySuffix = arraySuffix;
		IsDelegate = isDelegate;
		Types = types;
		IsTypeParameter = isTypeParameter;
		None = none;
	}

	internal ReturnTypeInfo(string returnBaseType, string returnTypeArguments, string returnArraySuffix)
	{
		ReturnBaseType = returnBaseType;
		ReturnTypeArguments = returnTypeArguments;
		ReturnArraySuffix = returnArraySuffix;
	}
}
