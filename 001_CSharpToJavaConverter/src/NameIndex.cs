using System.Collections.Generic;

/// <summary>
/// Items kept by name, several under one name; Find gives the items of a name, or null when there
/// are none.
/// </summary>
internal class NameIndex<T>
{
	private Dictionary<string, List<T>> itemsByName = new Dictionary<string, List<T>>();

	internal void Add(T item, string name)
	{
		if (!itemsByName.ContainsKey(name))
		{
			itemsByName.Add(name, new List<T>());
		}
		itemsByName[name].Add(item);
	}

	internal List<T> Find(string name)
	{
		List<T> items;
		if (itemsByName.TryGetValue(name, out items))
		{
			return items;
		}
		return null;
	}

	internal void Clear()
	{
		itemsByName.Clear();
	}

	/// <summary>
	/// The number of names that have items.
	/// </summary>
	internal int Count
	{
		get
		{
			return itemsByName.Count;
		}
	}
}
