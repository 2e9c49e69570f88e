/// <summary>
/// A member field as CommonConversions uses it, with the fields its callers read and set.
/// </summary>
internal class MemberField
{
	internal bool IsStatic;
	internal string Name;
	internal string Type;
}
