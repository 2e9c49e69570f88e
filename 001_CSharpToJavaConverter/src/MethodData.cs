using System.Collections.Generic;

/// <summary>
/// A method data as Method_AST uses it, with the fields its callers read and set.
/// </summary>
internal class MethodData
{
	internal string MethodName;
	internal string ClassName;
	internal bool IsIndexer;
	internal ReturnTypeInfo ReturnTypeInfo;
	internal bool IsPrivate;
	internal bool IsProtected;
	internal bool IsProperty;
	internal bool IsMethod;
	internal bool IsConstructor;
	internal bool IsStatic;
	internal bool HasGetter;
	internal bool HasSetter;
	internal int ParameterCount;
	internal int RequiredParameterCount;
	internal List<ParameterInfo> Parameters;
	internal bool HasParamsArray;
	internal bool IsRenamed;
	internal string ReplacementName;
	internal bool IsOverloadGroup;
	internal NameConflict Conflict;
	internal string DeclaringType;
	internal MatchOptions Details;
	internal string GenericTypeArguments = "";
	internal bool HasAmbiguousOverloads;
	internal bool IsGenericDeclaringType;
	internal bool IsReservedWord;
	internal string OriginalDeclaringType = "";

	internal MethodData(string methodName, string className, bool isIndexer, ReturnTypeInfo returnTypeInfo, bool isPrivate, bool isProtected, bool isProperty, bool isMethod, bool isConstructor, bool isStatic, bool hasGetter, bool hasSetter, int parameterCount, int requiredParameterCount, List<ParameterInfo> parameters, bool hasParamsArray, bool isRenamed, string replacementName, bool isOverloadGroup, NameConflict conflict)
	{
		MethodName = methodName;
		ClassName = className;
		IsIndexer = isIndexer;
		ReturnTypeInfo = returnTypeInfo;
		IsPrivate = isPrivate;
		IsProtected = isProtected;
		IsProperty = isProperty;
		IsMethod = isMethod;
		IsConstructor = isConstructor;
		IsStatic = isStatic;
		HasGetter = hasGetter;
		HasSetter = hasSetter;
		ParameterCount = parameterCount;
		RequiredParameterCount = requiredParameterCount;
		Parameters = parameters;
		HasParamsArray = hasParamsArray;
		IsRenamed = isRenamed;
		ReplacementName = replacementName;
		IsOverloadGroup = isOverloadGroup;
		Conflict = conflict;
		DeclaringType = className;
		// The search flags of the member finder; a property takes the third (no argument list), as
		// the library tables set it for their properties.
		Details = new MatchOptions(isMethod, isConstructor, isProperty, parameterCount > 0, parameterCount, requiredParameterCount, hasParamsArray);
	}

	// Other names the callers use for the fields above.
	internal ref string Name => ref MethodName;
	internal ref ReturnTypeInfo ReturnType => ref ReturnTypeInfo;
	internal ref bool HasReplacementName => ref IsRenamed;
	internal ref string _g524 => ref MethodName;
}
