/// <summary>
/// A namespace type embedded as PackageSearch uses it, with the fields its callers read and set.
/// </summary>
internal class NamespaceTypeEmbedded
{
	internal string ns;
	internal string typeName;
	internal string method;

	internal NamespaceTypeEmbedded(string ns, string typeName, string method)
	{
		this.ns = ns;
		this.typeName = typeName;
		this.method = method;
	}
}
