using System.Collections.Generic;

/// <summary>
/// The indexers declared in the converted code, by the full name of the type declaring them, as pass
/// 0 of the type scans (_g272.cs) records them from the indexer headers ("this" is recorded as
/// "Item", the name Java callers use).
/// </summary>
internal static class Copyright_LorriVik_g700
{
	private static Dictionary<string, List<IndexerInfo>> indexersByType = new Dictionary<string, List<IndexerInfo>>();

	internal static void _g702(int requiredParameterCount, int parameterCount, string name, string typeName, bool isParamArray)
	{
		string declaringType = _g1228._g1267;
		if (!indexersByType.ContainsKey(declaringType))
		{
			indexersByType.Add(declaringType, new List<IndexerInfo>());
		}

		indexersByType[declaringType].Add(new IndexerInfo(name, parameterCount, requiredParameterCount, typeName, -1, isParamArray));
	}

	/// <summary>
	/// Empties the registry, so that a conversion does not see the indexers of an earlier one.
	/// </summary>
	internal static void Clear()
	{
		indexersByType.Clear();
	}

	/// <summary>
	/// The indexers a type declares, by its full name; null when it declares none.
	/// </summary>
	internal static List<IndexerInfo> GetIndexers(string fullTypeName)
	{
		List<IndexerInfo> indexers;
		return indexersByType.TryGetValue(fullTypeName, out indexers) ? indexers : null;
	}
}
