/*
 * Collects items into lists keyed by string, creating a key's list on its first add, and pairs a
 * name with a PrimitiveType value.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;

internal class GroupedList<T>
{
	internal void Clear()
	{
		groups.Clear();
	}

	/// <summary>
	/// Counts distinct keys, not items: adding three items under one key gives 1.
	/// </summary>
	internal int Count
	{
		get
		{
			return groups.Count;
		}
	}
	internal void Add(T item, String key)
	{
		String groupKey = key;
		if (!groups.ContainsKey(groupKey))
		{
			groups.Add(groupKey, new List<T>());
		}
		groups[groupKey].Add(item);
	}

	internal List<T> GetGroup(String key)
	{
		if (groups.ContainsKey(key))
		{
			return groups[key];
		}
		// A key never added yields null, not an empty list.
		return null;
	}

	internal IEnumerable<List<T>> Groups
	{
		get
		{
			foreach (String key in groups.Keys)
			{
				// Yields the stored lists themselves, so changes to them change the groups.
				yield return groups[key];
			}
		}
	}

	private Dictionary<String, List<T>> groups = new Dictionary<String, List<T>>();
}

internal class NamedEntry
{
	internal String Name;
	internal PrimitiveType Value;
	internal NamedEntry(String name, PrimitiveType value)
	{
		Name = name;
		Value = value;
	}
}
