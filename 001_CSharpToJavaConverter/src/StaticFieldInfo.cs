/// <summary>
/// A static field info as DelegateManager uses it, with the fields its callers read and set.
/// </summary>
internal class StaticFieldInfo
{
	internal string Name;
	internal string ClassName;
	internal bool IsPublic;
	internal string InstanceTypeName;
	internal string ParameterList;
	internal string ParameterNames;
	internal bool IsStatic;
	internal bool IsConstant;
	internal bool IsProtected;
	internal bool IsReadOnly;
	internal int ElementCount;
	internal bool IsLiteralAssignment;
	internal bool IsLambdaMethodRef;
	internal bool IsTypecastMethod;
	internal string CastedTypeStr;
	/// <summary>
	/// The constructor sets none of the fields from here to TargetTypeName, so a new object has
	/// ConvertedIndex 0, its bools false and its references null.
	/// </summary>
	internal int ConvertedIndex;
	internal object DelegateInfo;
	internal MethodDelegateInfo DelegateMethod;
	internal bool HasReplacementName;
	/// <summary>
	/// Not a constructor argument: an entry built with isPublic false and isProtected false still
	/// has IsPrivate false until it is assigned directly.
	/// </summary>
	internal bool IsPrivate;
	internal string ReplacementName;
	internal bool RequiresNameConversion;
	internal string TargetIndexExpression;
	/// <summary>
	/// Typed object, so it holds null or a boxed value; reading it as a bool needs a cast, which
	/// throws on the null a new object starts with.
	/// </summary>
	internal object TargetIsArray;
	internal string TargetTypeName;

	internal StaticFieldInfo(string name, string className, bool isPublic, string instanceTypeName, string parameterList, string parameterNames, bool isStatic, bool isConstant, bool isProtected, bool isReadOnly, int elementCount, bool isLiteralAssignment, bool isLambdaMethodRef, bool isTypecastMethod, string castedTypeStr)
	{
		Name = name;
		ClassName = className;
		IsPublic = isPublic;
		InstanceTypeName = instanceTypeName;
		ParameterList = parameterList;
		ParameterNames = parameterNames;
		IsStatic = isStatic;
		IsConstant = isConstant;
		IsProtected = isProtected;
		IsReadOnly = isReadOnly;
		ElementCount = elementCount;
		IsLiteralAssignment = isLiteralAssignment;
		IsLambdaMethodRef = isLambdaMethodRef;
		IsTypecastMethod = isTypecastMethod;
		CastedTypeStr = castedTypeStr;
	}
}
