/// <summary>
/// A delegate type info as DelegateManager uses it, with the fields its callers read and set.
/// </summary>
internal class DelegateTypeInfo
{
	internal string InstanceTypeStr;
	internal string CurrentNamespace;
	internal string ParameterListStr;
	internal string ParameterNamesStr;
	internal bool IsFunction;
	internal object Value5;
	internal int MethodTypeParamsIndex;
	internal bool IsLiteralAssignment;

	internal DelegateTypeInfo(string instanceTypeStr, string currentNamespace, string parameterListStr, string parameterNamesStr, bool isFunction, object value5, int methodTypeParamsIndex, bool isLiteralAssignment)
	{
		InstanceTypeStr = instanceTypeStr;
		CurrentNamespace = currentNamespace;
		ParameterListStr = parameterListStr;
		ParameterNamesStr = parameterNamesStr;
		IsFunction = isFunction;
		Value5 = value5;
		MethodTypeParamsIndex = methodTypeParamsIndex;
		IsLiteralAssignment = isLiteralAssignment;
	}
}
