/// <summary>
/// A variable entry as MemberTracker and HelperMethods use it, with the fields its callers read and set.
/// </summary>
internal class VariableEntry
{
	internal string Name;
	internal string ClassName;
	internal bool IsPrivate;
	/// <summary>
	/// The declared type is kept in three parts: the type name, its type arguments and its array
	/// suffix.
	/// </summary>
	internal string TypeName;
	internal string GenericArguments;
	internal string ArraySuffix;
	internal bool IsStatic;
	internal bool IsFinal;
	internal bool IsProtected;
	internal bool IsReadOnly;
	internal int ArrayRank;
	internal bool IsBoxed;
	internal bool IsReservedWord;
	internal bool IsRenamed;
	internal string NewName;
	internal bool Value15;
	internal MethodEntry DelegateMethod;
	internal object QualifierGenerics;
	internal object QualifierHasGenerics;
	internal string QualifierType;
	internal int ScopeEnd;
	internal string Type;

	/// <summary>
	/// Sets the first sixteen fields from the parameters in declaration order; DelegateMethod,
	/// QualifierGenerics, QualifierHasGenerics, QualifierType, ScopeEnd and Type are not set here
	/// and keep their defaults (null, or 0 for ScopeEnd) until a caller assigns them.
	/// </summary>
	internal VariableEntry(string name, string className, bool isPrivate, string typeName, string genericArguments, string arraySuffix, bool isStatic, bool isFinal, bool isProtected, bool isReadOnly, int arrayRank, bool isBoxed, bool isReservedWord, bool isRenamed, string newName, bool value15)
	{
		Name = name;
		ClassName = className;
		IsPrivate = isPrivate;
		TypeName = typeName;
		GenericArguments = genericArguments;
		ArraySuffix = arraySuffix;
		IsStatic = isStatic;
		IsFinal = isFinal;
		IsProtected = isProtected;
		IsReadOnly = isReadOnly;
		ArrayRank = arrayRank;
		IsBoxed = isBoxed;
		IsReservedWord = isReservedWord;
		IsRenamed = isRenamed;
		NewName = newName;
		Value15 = value15;
	}
}
