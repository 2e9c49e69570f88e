/// <summary>
/// A namespace block as AcquireMembers uses it, with the fields its callers read and set.
/// </summary>
internal class NamespaceBlock
{
	internal int BraceDepth;

	internal NamespaceBlock()
	{
	}
}
