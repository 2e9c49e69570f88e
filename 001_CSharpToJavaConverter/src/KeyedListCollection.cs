/*
 * Groups items into lists by string key, creating each key's list on its first Add, so Count gives
 * distinct keys rather than items.
 */
using System.Collections.Generic;

class KeyedListCollection<T>
{
    private Dictionary<string, List<T>> lists = new Dictionary<string, List<T>>();

    internal void Clear()
    {
        lists.Clear();
    }

    internal int Count
    {
        get { return lists.Count; }
    }

    /// <summary>
    /// Duplicate items under one key are all kept, in insertion order.
    /// </summary>
    internal void Add(T item, string key)
    {
        var e = key;
        if (!lists.ContainsKey(e))
        {
            lists.Add(e, new List<T>());
        }
        lists[e].Add(item);
    }

    /// <summary>
    /// Returns the stored list itself, so edits to it change this collection; an unknown key gives
    /// null.
    /// </summary>
    internal List<T> GetList(string key)
    {
        if (lists.ContainsKey(key))
        {
            return lists[key];
        }
        return null;
    }

    /// <summary>
    /// Yields lazily, so adding a new key during iteration makes the Dictionary throw.
    /// </summary>
    internal IEnumerable<List<T>> Lists
    {
        get
        {
            foreach (string k in lists.Keys)
            {
                yield return lists[k];
            }
        }
    }
}
