/// <summary>
/// A method parameter as MethodReferenceConverter and CollectedMethod use it, with the fields its callers read and set.
/// </summary>
internal class MethodParameter
{
	internal string ParameterName;
	internal bool IsRef;
	internal bool IsOut;
	internal string DefaultValue;
	internal string TypeName;
	internal string ArraySuffix;
	internal string TypeArguments;
	internal int TypeIndex;
	internal int GenericIndex;
	internal object Value9;
	internal object DelegateInfo;

	internal MethodParameter(string parameterName, bool isRef, bool isOut, string defaultValue, string typeName, string arraySuffix, string typeArguments, int typeIndex, int genericIndex, object value9)
	{
		ParameterName = parameterName;
		IsRef = isRef;
		IsOut = isOut;
		DefaultValue = defaultValue;
		TypeName = typeName;
		ArraySuffix = arraySuffix;
		TypeArguments = typeArguments;
		TypeIndex = typeIndex;
		GenericIndex = genericIndex;
		Value9 = value9;
	}
}
