/// <summary>
/// Records a member whose type is a delegate, pairing its name and owning type with a
/// DelegateSignature and access flags; Clone copies every field into a new instance through the
/// private parameterless constructor.
/// </summary>
internal class DelegateMemberData
{
	internal DelegateSignature Signature;
	internal string Name;
	internal string TypeName;
	internal string Namespace;
	internal bool IsPublic;
	internal bool IsStatic;
	internal bool IsProtected;
	internal string Info = "";


	private DelegateMemberData()
	{
	}

	internal DelegateMemberData(string name, DelegateSignature signature, string typeName, string nameSpace, bool isPublic, bool isStatic, bool isProtected)
	{
		Name = name;
		Signature = signature;
		TypeName = typeName;
		Namespace = nameSpace;
		IsPublic = isPublic;
		IsStatic = isStatic;
		IsProtected = isProtected;
	}

	internal DelegateMemberData Clone
	{
		get
		{
			DelegateMemberData cloned = new DelegateMemberData();
			cloned.Name = Name;
			// The clone shares the same DelegateSignature object with the original rather than a
			// copy of it.
			cloned.Signature = Signature;
			cloned.TypeName = TypeName;
			cloned.Namespace = Namespace;
			cloned.IsPublic = IsPublic;
			cloned.IsStatic = IsStatic;
			cloned.IsProtected = IsProtected;
			cloned.Info = Info;
			return cloned;
		}
	}
}
