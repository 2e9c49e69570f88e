/// <summary>
/// A namespace scope as UserTypeRegistry uses it, with the fields its callers read and set.
/// </summary>
internal class NamespaceScope
{
	internal int Depth;

	internal NamespaceScope()
	{
	}
}
