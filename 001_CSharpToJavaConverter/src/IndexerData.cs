/// <summary>
/// An indexer of a stored type: how many arguments it takes and the type it returns.
/// </summary>
internal class IndexerData
{
	internal int paramCount;
	internal string returnType = "";
}
