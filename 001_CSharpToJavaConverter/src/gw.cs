/// <summary>
/// A gw as TypeChainWalker uses it, with the fields its callers read and set.
/// </summary>
internal class gw
{
	internal object cfy;
}
