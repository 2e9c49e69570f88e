/// <summary>
/// A delegate field info as DelegateManager uses it, with the fields its callers read and set.
/// </summary>
internal class DelegateFieldInfo
{
	internal string FieldName;
	internal DelegateSignature DelegateDeclaration;
	internal string TypeName;
	internal string TargetTypeName;
	internal bool IsStatic;
	internal bool IsPrivate;
	internal bool IsProtected;
	internal string Name;
	internal string Signature;

	internal DelegateFieldInfo(string fieldName, DelegateSignature delegateDeclaration, string typeName, string targetTypeName, bool isStatic, bool isPrivate, bool isProtected)
	{
		FieldName = fieldName;
		DelegateDeclaration = delegateDeclaration;
		TypeName = typeName;
		TargetTypeName = targetTypeName;
		IsStatic = isStatic;
		IsPrivate = isPrivate;
		IsProtected = isProtected;
	}
}
