/*
 * Describes one .NET member for the comment conversion in plain fields. The constructor fills
 * sixteen of them from its arguments in order; the other seven, from CommentStubFormatCondition to
 * VarargsCount, keep their defaults (null, false or zero) until a caller sets them.
 */
using System.Collections.Generic;

/// <summary>
/// A dot net method as CommentConversionProcess uses it, with the fields its callers read and set.
/// </summary>
internal class DotNetMethod
{
	internal MemberKind Methods;
	internal string MethodName;
	internal string FullType;
	internal bool GetMethodInfoIsFamily;
	internal bool GetMethodInfoIsStatic;
	internal string TypeFullName;
	internal bool IsGenericType;
	internal int TypeGenericParameters;
	internal bool CanWrite;
	internal string ArrayBrackets;
	internal string TypeParameterConstraint;
	/// <summary>
	/// Stored as the caller's list, not a copy.
	/// </summary>
	internal List<DotNetParameter> DotNetMethodParameters;
	internal int RequiredParameterCount;
	internal GenericTypeIndexes ParameterGenericInfo;
	internal bool HasReturnType;
	/// <summary>
	/// Typed object, so whatever the caller passes is kept as it is; a reader must cast it back.
	/// </summary>
	internal object InitializeVariablesOnly;
	/// <summary>
	/// From here on no field is set by the constructor, so a reader must allow for null strings and
	/// objects, false and zero.
	/// </summary>
	internal string CommentStubFormatCondition;
	internal bool HasAccessorMethod;
	internal object Parameters;
	internal object SearchOptions;
	internal bool StoreCommentsForConverter;
	internal object TypeConversion;
	/// <summary>
	/// Starts at zero; it is separate from RequiredParameterCount, which the constructor does set.
	/// </summary>
	internal int VarargsCount;

	internal DotNetMethod(MemberKind methods, string methodName, string fullType, bool getMethodInfoIsFamily, bool getMethodInfoIsStatic, string typeFullName, bool isGenericType, int typeGenericParameters, bool canWrite, string arrayBrackets, string typeParameterConstraint, List<DotNetParameter> dotNetMethodParameters, int requiredParameterCount, GenericTypeIndexes parameterGenericInfo, bool hasReturnType, object initializeVariablesOnly)
	{
		Methods = methods;
		MethodName = methodName;
		FullType = fullType;
		GetMethodInfoIsFamily = getMethodInfoIsFamily;
		GetMethodInfoIsStatic = getMethodInfoIsStatic;
		TypeFullName = typeFullName;
		IsGenericType = isGenericType;
		TypeGenericParameters = typeGenericParameters;
		CanWrite = canWrite;
		ArrayBrackets = arrayBrackets;
		TypeParameterConstraint = typeParameterConstraint;
		DotNetMethodParameters = dotNetMethodParameters;
		RequiredParameterCount = requiredParameterCount;
		ParameterGenericInfo = parameterGenericInfo;
		HasReturnType = hasReturnType;
		InitializeVariablesOnly = initializeVariablesOnly;
	}
}
