using System.Collections.Generic;

/// <summary>
/// Adds an item to the list kept under a key of a dictionary of lists, starting the list when the
/// key has none yet.
/// </summary>
internal static class DictionaryHelper
{
    internal static void AddToList<T>(Dictionary<string, List<T>> lists, T item, string key)
    {
        List<T> list;
        if (!lists.TryGetValue(key, out list))
        {
            list = new List<T>();
            lists.Add(key, list);
        }
        list.Add(item);
    }
}
