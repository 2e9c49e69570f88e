/*
 * Keeps values of type T under group and item keys, with a reverse map from item key to group so
 * GetItem can find a value without knowing its group.
 */
using System.Collections.Generic;

internal class Custom_Generic_Class_LookupTable<T>
{
	private Dictionary<string, Dictionary<string, T>> groups = new Dictionary<string, Dictionary<string, T>>();
	private Dictionary<string, string> itemGroups = new Dictionary<string, string>();

	internal void Clear()
	{
		groups.Clear();
		itemGroups.Clear();
	}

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
	/// Returns the stored value: re-adding an item to the same group keeps the first, e.g.
	/// Add(b,"g","x") after Add(a,"g","x") returns a.
	/// </summary>
	internal T Add(T value, string groupKey, string itemKey)
	{
		string dictOuterString = groupKey;
		if (!groups.ContainsKey(dictOuterString))
		{
			groups.Add(dictOuterString, new Dictionary<string, T>());
		}
		if (!groups[dictOuterString].ContainsKey(itemKey))
		{
			groups[dictOuterString].Add(itemKey, value);
		}

		if (!itemGroups.ContainsKey(itemKey))
		{
			itemGroups.Add(itemKey, dictOuterString);
		}

		return groups[dictOuterString][itemKey];
	}

	internal Dictionary<string, T> GetGroup(string groupKey)
	{
		if (groups.ContainsKey(groupKey))
		{
			return groups[groupKey];
		}
		return null;
	}

	internal T GetItem(string itemKey)
	{
		if (itemGroups.ContainsKey(itemKey))
		{
			// An item added under several groups resolves to the group it was first added to.
			string dictOuterString = itemGroups[itemKey];
			return groups[dictOuterString][itemKey];
		}

		// Unknown item keys give default(T).
		return default(T);
	}
}
