using System.Collections.Generic;

/// <summary>
/// A parameter of a .NET method, with its type and the types its arguments may also have.
/// </summary>
internal class DotNetParameter
{
	internal string Name;
	internal bool IsOut;
	internal bool IsRef;
	internal string DefaultValue;
	internal object Value4;
	internal string TypeParameterConstraint;
	internal string ArrayBrackets;
	internal GenericTypeIndexes ParameterGenericInfo;
	internal bool IsVarargs;
	internal List<object> AlternativeTypes;
	internal bool IsParameterType;

	internal DotNetParameter(string name, bool isOut, bool isRef, string defaultValue, object value4, string typeParameterConstraint, string arrayBrackets, GenericTypeIndexes parameterGenericInfo, bool isVarargs)
	{
		Name = name;
		IsOut = isOut;
		IsRef = isRef;
		DefaultValue = defaultValue;
		Value4 = value4;
		TypeParameterConstraint = typeParameterConstraint;
		ArrayBrackets = arrayBrackets;
		ParameterGenericInfo = parameterGenericInfo;
		IsVarargs = isVarargs;
	}
}
