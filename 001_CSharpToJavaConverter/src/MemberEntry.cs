/// <summary>
/// A member entry as TypeInfoCache uses it, with the fields its callers read and set.
/// </summary>
internal class MemberEntry
{
	internal string ContainingTypeName;
	internal object Declaration;
	internal object GenericInfo;
	internal bool IsReadOnly;
	internal bool IsStatic;
	internal MemberKind Kind;
	internal string Name;
	internal object Scope;
	internal string TypeName;
}
