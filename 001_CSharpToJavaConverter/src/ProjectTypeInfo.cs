/// <summary>
/// A project type info as JavaType uses it, with the fields its callers read and set.
/// </summary>
internal class ProjectTypeInfo
{
	internal string FullName;
	internal TypeKind Kind;
}
