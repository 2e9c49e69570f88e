/// <summary>
/// A class block as AcquireMembers uses it, with the fields its callers read and set.
/// </summary>
internal class ClassBlock
{
	internal int BraceDepth;

	internal ClassBlock()
	{
	}
}
