/// <summary>
/// Carries the return type, parameter-type text, type-parameter names and function flag that
/// describe a delegate's call shape.
/// </summary>
internal class DelegateSignature
{
	internal bool IsFunction;
	internal string ReturnFullName = "";
	internal string ParameterTypes = "";
	internal string TypeParameterNames = "";


	internal DelegateSignature(string returnFullName, string parameterTypes, string typeParameterNames, bool isFunction)
	{
		ReturnFullName = returnFullName;
		ParameterTypes = parameterTypes;
		TypeParameterNames = typeParameterNames;
		IsFunction = isFunction;
	}
}
