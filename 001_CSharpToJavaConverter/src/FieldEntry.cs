/// <summary>
/// A field entry as ExtensionMethods_cs.out and AcquireMembers use it, with the fields its callers read and set.
/// </summary>
internal class FieldEntry
{
	internal string Name;
	internal string OwnerClass;
	/// <summary>
	/// The constructor sets Pvt. IsPrivate is a separate field that it leaves false until a caller
	/// sets it.
	/// </summary>
	internal bool Pvt;
	internal string TypeName;
	internal string MemberTypeName;
	internal string Tag;
	internal bool IsStatic;
	internal bool IsReadOnly;
	internal bool IsProtected;
	internal bool IsConstant;
	internal bool IsEvent;
	/// <summary>
	/// ArrayRank is an int, so it records the rank as a count, and zero is the default when no
	/// value is given.
	/// </summary>
	internal int ArrayRank;
	internal bool IsGenericParameter;
	internal string Alias;
	internal string DeclaringTypeFullName;
	internal bool DeclaringTypeIsStatic;
	internal string DeclaringTypeName;
	internal MethodEntry DelegateMethod;
	internal bool HasAlias;
	internal bool HasConstructor;
	internal bool HasQualifiedName;
	/// <summary>
	/// InheritedFrom, IsInherited and the other fields after the constructor's thirteen keep their
	/// defaults (null, false or 0) until callers assign them.
	/// </summary>
	internal string InheritedFrom;
	internal bool IsHidden;
	internal bool IsInherited;
	internal bool IsPrivate;
	internal string Namespace;
	internal TypeDescriptor Type;

	/// <summary>
	/// The thirteen parameters map one to one, in order, onto the first thirteen fields.
	/// </summary>
	internal FieldEntry(string name, string ownerClass, bool pvt, string typeName, string memberTypeName, string tag, bool isStatic, bool isReadOnly, bool isProtected, bool isConstant, bool isEvent, int arrayRank, bool isGenericParameter)
	{
		Name = name;
		OwnerClass = ownerClass;
		Pvt = pvt;
		TypeName = typeName;
		MemberTypeName = memberTypeName;
		Tag = tag;
		IsStatic = isStatic;
		IsReadOnly = isReadOnly;
		IsProtected = isProtected;
		IsConstant = isConstant;
		IsEvent = isEvent;
		ArrayRank = arrayRank;
		IsGenericParameter = isGenericParameter;
	}

	/// <summary>
	/// Shallow copy.
	/// </summary>
	internal FieldEntry Copy
	{
		// Each read of Copy creates a new entry. Its reference fields, such as Type and
		// DelegateMethod, still point at the same objects as the source's.
		get
		{
			return (FieldEntry)MemberwiseClone();
		}
	}

	// The _a build's names.
	internal ref string _a372 => ref Name;
	/// <summary>
	/// The ref return lets a caller assign Type through this name as well as read it.
	/// </summary>
	internal ref TypeDescriptor _a1612 => ref Type;
}
