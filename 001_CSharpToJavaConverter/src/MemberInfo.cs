/// <summary>
/// A member info as AnonymousMethod uses it, with the fields its callers read and set.
/// </summary>
internal class MemberInfo
{
	internal string Name;
	internal int ParameterCount;
}
