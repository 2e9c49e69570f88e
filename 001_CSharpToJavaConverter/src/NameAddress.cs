/// <summary>
/// A name address as _g1534 uses it, with the fields its callers read and set.
/// </summary>
internal class NameAddress
{
	internal string FullName;
	internal object ScopeId;
}
