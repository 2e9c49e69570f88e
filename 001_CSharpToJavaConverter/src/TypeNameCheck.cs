/// <summary>
/// A type name check as AcquireMembers uses it, with the fields its callers read and set.
/// </summary>
internal class TypeNameCheck
{
	internal bool IsDeclaredType;

	internal TypeNameCheck(bool isDeclaredType)
	{
		IsDeclaredType = isDeclaredType;
	}
}
