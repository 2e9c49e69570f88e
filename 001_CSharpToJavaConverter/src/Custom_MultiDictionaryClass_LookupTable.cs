/*
 * Maps each key to a list of values, keeping duplicates and insertion order.
 */
using System.Collections.Generic;

internal class Custom_MultiDictionaryClass_LookupTable<T>
{
	private Dictionary<string, List<T>> entries = new Dictionary<string, List<T>>();

	internal void Clear()
	{
		entries.Clear();
	}

	internal int Count
	{
		get
		{
			return entries.Count;
		}
	}

	/// <summary>
	/// Exposes the live dictionary, so callers can change entries directly.
	/// </summary>
	internal Dictionary<string, List<T>> Entries
	{
		get
		{
			return entries;
		}
	}

	internal void Add(T value, string key)
	{
		string dictOuterString = key;
		if (!entries.ContainsKey(dictOuterString))
		{
			entries.Add(dictOuterString, new List<T>());
		}

		entries[dictOuterString].Add(value);
	}

	/// <summary>
	/// Returns the stored list itself, or null for unknown keys.
	/// </summary>
	internal List<T> GetValues(string key)
	{
		if (entries.ContainsKey(key))
		{
			return entries[key];
		}
		return null;
	}
}
