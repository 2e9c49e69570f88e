/// <summary>
/// A type decl in hierarch info as SharedProjectHelper uses it, with the fields its callers read and set.
/// </summary>
internal class TypeDeclInHierarchInfo
{
	internal string ContainingType;
	internal string ContainingTypeName;
	internal TypeKind TypeDef;
}
