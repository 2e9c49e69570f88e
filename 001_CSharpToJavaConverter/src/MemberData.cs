/// <summary>
/// A member data as AssemblyInventory uses it, with the fields its callers read and set.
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
	internal bool IsWritable;
	internal string OwnerType;
	internal object TypeData;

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
}
