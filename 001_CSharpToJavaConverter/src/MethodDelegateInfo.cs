/*
 * MethodDelegateInfo holds what is known about a member that takes part in delegate handling. Its
 * constructor sets only the eighteen fields declared first, from MemberName to CastedTypeStr, each
 * from the argument of the same position. The fields after them start at their defaults until a
 * caller assigns them.
 */
using System.Collections.Generic;

/// <summary>
/// A method delegate info as DelegateManager uses it, with the fields its callers read and set.
/// </summary>
internal class MethodDelegateInfo
{
	internal string MemberName;
	internal string ClassName;
	internal bool IsIndexer;
	internal DelegateTypeInfo DelegateInfo;
	internal bool IsPublicMethod;
	internal bool IsProtectedMethod;
	internal bool IsAbstractMethod;
	internal bool IsExtensionMethod;
	internal bool IsConstructor;
	internal bool IsStatic;
	internal bool IsLambdaAssignment;
	internal bool IsThreadAssignment;
	internal int TotalElements;
	internal int TotalDeclaredElements;
	internal List<ParameterInfo> MethodParamInfoList;
	internal bool IsLambdaMethodRef;
	internal bool IsTypecastMethod;
	internal string CastedTypeStr;
	/// <summary>
	/// The constructor sets none of the fields from here to UsesGetter. Bools start false, ints 0,
	/// and strings, lists and objects null. So Name need not equal MemberName, and Parameters need
	/// not equal MethodParamInfoList.
	/// </summary>
	internal object CallerInfo;
	internal bool HasDelegateInstance;
	internal bool HasReplacementName;
	internal bool IsFunction;
	internal bool IsPrivate;
	internal bool IsProtected;
	internal string Name;
	internal string OriginalTargetTypeName;
	internal List<ParameterInfo> Parameters;
	internal bool PassesByReference;
	internal string ReplacementName;
	internal int RequiredParameterCount;
	internal bool RequiresNameConversion;
	internal bool SpansMultipleLines;
	internal string TargetIndexExpression;
	internal bool TargetIsArray;
	internal string TargetTypeName;
	internal int TotalParameterCount;
	internal bool UsesGetter;

	internal MethodDelegateInfo(string memberName, string className, bool isIndexer, DelegateTypeInfo delegateInfo, bool isPublicMethod, bool isProtectedMethod, bool isAbstractMethod, bool isExtensionMethod, bool isConstructor, bool isStatic, bool isLambdaAssignment, bool isThreadAssignment, int totalElements, int totalDeclaredElements, List<ParameterInfo> methodParamInfoList, bool isLambdaMethodRef, bool isTypecastMethod, string castedTypeStr)
	{
		MemberName = memberName;
		ClassName = className;
		IsIndexer = isIndexer;
		DelegateInfo = delegateInfo;
		IsPublicMethod = isPublicMethod;
		IsProtectedMethod = isProtectedMethod;
		IsAbstractMethod = isAbstractMethod;
		IsExtensionMethod = isExtensionMethod;
		IsConstructor = isConstructor;
		IsStatic = isStatic;
		IsLambdaAssignment = isLambdaAssignment;
		IsThreadAssignment = isThreadAssignment;
		TotalElements = totalElements;
		TotalDeclaredElements = totalDeclaredElements;
		// The reference is stored, not a copy of the list, so later changes the caller makes to
		// that list show here too.
		MethodParamInfoList = methodParamInfoList;
		IsLambdaMethodRef = isLambdaMethodRef;
		IsTypecastMethod = isTypecastMethod;
		CastedTypeStr = castedTypeStr;
	}
}
