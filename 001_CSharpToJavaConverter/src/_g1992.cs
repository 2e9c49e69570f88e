/// <summary>
/// A record of _g2001, with the fields its callers read and set.
/// </summary>
internal class _g1992
{
	internal string Name;
	internal _g1991 Signature;
	internal string DelegateType;
	internal string OwnerName;
	internal bool IsStatic;
	internal bool IsInstance;
	internal bool IsPublic;
	internal object _g1103;
	internal object _g1951;
	internal object _g1993;
	internal string _g1994;
	internal string _g371;

	internal _g1992(string name, _g1991 signature, string delegateType, string ownerName, bool isStatic, bool isInstance, bool isPublic)
	{
		Name = name;
		Signature = signature;
		DelegateType = delegateType;
		OwnerName = ownerName;
		IsStatic = isStatic;
		IsInstance = isInstance;
		IsPublic = isPublic;
	}
}
