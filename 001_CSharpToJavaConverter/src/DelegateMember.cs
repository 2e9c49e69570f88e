/// <summary>
/// A delegate member as MethodReferenceConverter uses it, with the fields its callers read and set.
/// </summary>
internal class DelegateMember
{
	internal string Name;
	internal string ClassName;
	internal bool IsPrivate;
	internal string TypeName;
	internal string TypeArguments;
	internal string ArraySuffix;
	internal bool IsStatic;
	internal bool IsMethodReference;
	internal bool IsProtected;
	internal bool IsReadOnly;
	internal int Depth;
	internal bool IsBuiltIn;
	internal bool IsReserved;
	internal bool HasConflict;
	internal string Replacement;
	/// <summary>
	/// The constructor sets none of the fields from here on. Until a caller assigns them, they hold
	/// null or false, so any code that reads them must allow for those defaults.
	/// </summary>
	internal string DelegateType;
	internal bool HasTypeArguments;
	internal CollectedMethod InvokeMethod;
	internal bool IsPublic;
	internal bool IsRenamed;
	internal string NewName;
	internal string OwnerType;
	internal string OwnerTypeArguments;
	internal bool RenameWithCasing;

	/// <summary>
	/// Copies the fifteen values, Name through Replacement, in field order and unchecked, so a null
	/// string or a negative Depth is stored as given. Many neighbouring parameters are bool, so
	/// callers must keep the exact positional order.
	/// </summary>
	internal DelegateMember(string name, string className, bool isPrivate, string typeName, string typeArguments, string arraySuffix, bool isStatic, bool isMethodReference, bool isProtected, bool isReadOnly, int depth, bool isBuiltIn, bool isReserved, bool hasConflict, string replacement)
	{
		Name = name;
		ClassName = className;
		IsPrivate = isPrivate;
		TypeName = typeName;
		TypeArguments = typeArguments;
		ArraySuffix = arraySuffix;
		IsStatic = isStatic;
		IsMethodReference = isMethodReference;
		IsProtected = isProtected;
		IsReadOnly = isReadOnly;
		Depth = depth;
		IsBuiltIn = isBuiltIn;
		IsReserved = isReserved;
		HasConflict = hasConflict;
		Replacement = replacement;
	}
}
