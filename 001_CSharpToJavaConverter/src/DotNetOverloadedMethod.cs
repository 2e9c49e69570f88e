/*
 * Describes one overload of a .NET method in plain fields; the constructor copies its twelve
 * arguments in order into the fields from ConvertedMethodName to HasVarargs, and the six fields
 * after them start at null, false or zero until a caller sets them.
 */
using System.Collections.Generic;

/// <summary>
/// A dot net overloaded method as CommentConversionProcess uses it, with the fields its callers read and set.
/// </summary>
internal class DotNetOverloadedMethod
{
	internal string ConvertedMethodName;
	internal string TypeName;
	internal string TypeFullName;
	internal bool IsGenericType;
	internal bool HasReturnType;
	internal bool IsStatic;
	internal bool ReturnTypeIsArray;
	internal int Length;
	internal int RequiredParameterCount;
	internal List<DotNetParameter> DotNetMethodParameters;
	/// <summary>
	/// ParameterMismatch is set by the constructor while HasParameterMismatch below is not, so the
	/// two can differ; a reader must use the one its writer fills.
	/// </summary>
	internal bool ParameterMismatch;
	internal bool HasVarargs;
	internal bool HasParameterMismatch;
	/// <summary>
	/// Separate from ConvertedMethodName and stays null unless a caller sets it.
	/// </summary>
	internal string MethodName;
	internal int ParameterCount;
	internal List<object> Parameters;
	internal object SearchOptions;
	internal object StoreCommentsForConverter;

	internal DotNetOverloadedMethod(string convertedMethodName, string typeName, string typeFullName, bool isGenericType, bool hasReturnType, bool isStatic, bool returnTypeIsArray, int length, int requiredParameterCount, List<DotNetParameter> dotNetMethodParameters, bool parameterMismatch, bool hasVarargs)
	{
		ConvertedMethodName = convertedMethodName;
		TypeName = typeName;
		TypeFullName = typeFullName;
		IsGenericType = isGenericType;
		HasReturnType = hasReturnType;
		IsStatic = isStatic;
		ReturnTypeIsArray = returnTypeIsArray;
		Length = length;
		RequiredParameterCount = requiredParameterCount;
		DotNetMethodParameters = dotNetMethodParameters;
		ParameterMismatch = parameterMismatch;
		HasVarargs = hasVarargs;
	}
}
