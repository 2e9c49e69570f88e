/// <summary>
/// A type scope as UserTypeRegistry uses it, with the fields its callers read and set.
/// </summary>
internal class TypeScope
{
	internal int Depth;

	internal TypeScope()
	{
	}
}
