/// <summary>
/// A namespace address as _g1534 uses it, with the fields its callers read and set.
/// </summary>
internal class NamespaceAddress
{
	internal string Name;
	internal object ScopeId;
}
