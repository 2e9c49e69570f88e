/// <summary>
/// A member decl info as SharedProjectHelper uses it, with the fields its callers read and set.
/// </summary>
internal class MemberDeclInfo
{
	internal string ContainingTypeFullName;
	internal bool IsNonStatic;
	internal string Name;
}
