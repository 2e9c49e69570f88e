using System.Collections.Generic;

/// <summary>
/// The type of a field or of a method's return value as the type store keeps it: the type name with
/// and without its array part, its generic arguments and what indexing it gives.
/// </summary>
internal class variablesData
{
	internal string typeStr = "";
	internal string typeStrWithArrayInfo = "";
	internal string genericArgs = "";
	internal int genericArgIndex = -1;
	internal bool isDelegateType;
	internal bool isIndexedSameType;
	internal bool hasIndexer;
	internal List<IndexerData> indexers = new List<IndexerData>();
}
