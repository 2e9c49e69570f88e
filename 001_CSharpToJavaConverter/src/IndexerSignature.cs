/// <summary>
/// An indexer signature as ExtensionMethods_cs.out uses it, with the fields its callers read and set.
/// </summary>
internal class IndexerSignature
{
	internal int ParameterCount;
	internal string ReturnTypeName;
}
