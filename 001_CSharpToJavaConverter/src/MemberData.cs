/// <summary>
/// A property, field or method of an inventoried assembly type (AssemblyInventory), with the Java
/// form of its type. SharedProjectHelper reads the same record as MemberDeclInfo.
/// </summary>
internal class MemberData
{
	internal string Name;
	internal string XlatType2;
	internal bool IsProtected;
	internal bool IsStatic;
	internal string QualifiedName;
	internal bool CanWrite;
	internal string Namespace;
	internal string PackageName;
	internal string PackageNameConcat;
	private TypeInfo typeData;

	/// <summary>
	/// The type parts are those AssemblyHelper.getArgumentType gives: the type's name, its generic
	/// arguments and its array suffix.
	/// </summary>
	internal MemberData(string name, string xlatType2, bool isProtected, bool isStatic, string qualifiedName, bool canWrite, string namespaceName, string packageName, string packageNameConcat)
	{
		Name = name;
		XlatType2 = xlatType2;
		IsProtected = isProtected;
		IsStatic = isStatic;
		QualifiedName = qualifiedName;
		CanWrite = canWrite;
		Namespace = namespaceName;
		PackageName = packageName;
		PackageNameConcat = packageNameConcat;
	}

	/// <summary>
	/// The member's type, built on first use (most inventoried members are never looked at).
	/// </summary>
	internal TypeInfo TypeData
	{
		get
		{
			if (typeData == null)
			{
				typeData = new TypeInfo(XlatType2, Namespace, PackageName, PackageNameConcat, false);
			}
			return typeData;
		}
	}

	// Other names the callers use for the fields above.
	internal bool IsWritable => CanWrite;
	internal string OwnerType => QualifiedName;
	internal string ContainingTypeFullName => QualifiedName;
	internal bool IsNonStatic => !IsStatic;
	// The z_a build's names (as z_a1309 reads the members it registers).
	internal string z_a200 => Name;
	internal bool z_a873 => IsProtected;
	internal bool z_a874 => IsStatic;
	internal string z_a875 => QualifiedName;
	internal bool z_a877 => CanWrite;
	internal TypeInfo z_a878 => TypeData;
}
