/*
 * Groups item keys under group keys, storing each group's items as keys of an inner dictionary
 * with null values, plus a reverse map from each item to its first group.
 */
using System.Collections.Generic;

internal class Custom_Class_LookupTable
{
	private Dictionary<string, Dictionary<string, string>> groups = new Dictionary<string, Dictionary<string, string>>();
	private Dictionary<string, string> itemGroups = new Dictionary<string, string>();

	internal void Clear()
	{
		groups.Clear();
		itemGroups.Clear();
	}

	/// <summary>
	/// Counts groups, not items.
	/// </summary>
	internal int Count
	{
		get
		{
			return groups.Count;
		}
	}

	internal bool ContainsGroup(string groupKey)
	{
		return groups.ContainsKey(groupKey);
	}

	internal bool ContainsItem(string itemKey)
	{
		return itemGroups.ContainsKey(itemKey);
	}

	/// <summary>
	/// Repeat adds are ignored; an item added under a second group joins that group too, but
	/// itemGroups keeps the first group.
	/// </summary>
	internal void Add(string groupKey, string itemKey)
	{
		if (!groups.ContainsKey(groupKey))
		{
			groups.Add(groupKey, new Dictionary<string, string>());
		}
		if (!groups[groupKey].ContainsKey(itemKey))
		{
			groups[groupKey].Add(itemKey, null);
		}

		if (!itemGroups.ContainsKey(itemKey))
		{
			itemGroups.Add(itemKey, groupKey);
		}
	}

	internal Dictionary<string, string> GetGroup(string groupKey)
	{
		if (groups.ContainsKey(groupKey))
		{
			return groups[groupKey];
		}
		return null;
	}
}
