/// <summary>
/// A field data as Method_AST uses it, with the fields its callers read and set.
/// </summary>
internal partial class FieldData
{
	internal string Name;
	internal string ClassName;
	internal bool IsPrivate;
	internal string TypeName;
	internal string GenericArguments;
	internal string ArraySuffix;
	internal bool IsStatic;
	internal bool HoldsDelegate;
	internal bool IsProtected;
	internal bool IsConstant;
	internal int ScopeDepth;
	internal bool IsTypeParameter;
	internal bool IsRenamed;
	internal string ReplacementName;
	internal bool Value14;
	internal bool HasConflict;
	internal NameConflict Conflict;
	internal SpecialType SpecialType;
	internal string DeclaringType;
	internal MethodData DelegateMethod;
	internal string GenericTypeArguments = "";
	internal bool HasReplacementName;
	internal bool IsGenericDeclaringType;
	internal bool IsReservedWord;
	internal ReturnTypeInfo Type;

	internal FieldData(string name, string className, bool isPrivate, string typeName, string genericArguments, string arraySuffix, bool isStatic, bool holdsDelegate, bool isProtected, bool isConstant, int scopeDepth, bool isTypeParameter, bool isRenamed, string replacementName, bool value14, bool hasConflict, NameConflict conflict, SpecialType specialType)
	{
		Name = name;
		ClassName = className;
		IsPrivate = isPrivate;
		TypeName = typeName;
		GenericArguments = genericArguments;
		ArraySuffix = arraySuffix;
		IsStatic = isStatic;
		HoldsDelegate = holdsDelegate;
		IsProtected = isProtected;
		IsConstant = isConstant;
		ScopeDepth = scopeDepth;
		IsTypeParameter = isTypeParameter;
		IsRenamed = isRenamed;
		ReplacementName = replacementName;
		Value14 = value14;
		HasConflict = hasConflict;
		Conflict = conflict;
		SpecialType = specialType;
		// The member finder reads the field's class as its declaring type, as it does a method's.
		DeclaringType = className;
		// The type's record, as the tracker builds it for a member's return type.
		Type = new ReturnTypeInfo(typeName, genericArguments, arraySuffix, holdsDelegate, new MethodVariable(typeName, genericArguments), isTypeParameter, specialType);
	}

	// Other names the callers use for the fields above (_g336's local-variable helpers).
	internal ref string _g626 => ref Name;
	internal ref int _g2238 => ref ScopeDepth;
	internal ref ReturnTypeInfo _g2061 => ref Type;
	internal ref ReturnTypeInfo TypeInfo => ref Type;
}
