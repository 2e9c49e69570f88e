using System.Collections.Generic;

/// <summary>
/// Copies the collections of a state that is copied, so that the copy can change them without
/// touching the original. With a copy function each item is copied as well; without one the items
/// are shared. A stack keeps its order: the top of the copy is the top of the original.
/// </summary>
internal static class CollectionHelper
{
	internal static List<T> Copy<T>(List<T> items, ValueTransformer<T> copyItem)
	{
		if (items == null)
			return null;
		List<T> copy = new List<T>(items.Count);
		foreach (T item in items)
			copy.Add(copyItem == null ? item : copyItem(item));
		return copy;
	}

	internal static Stack<T> Copy<T>(Stack<T> items, ValueTransformer<T> copyItem)
	{
		if (items == null)
			return null;
		T[] topFirst = items.ToArray();
		Stack<T> copy = new Stack<T>(topFirst.Length);
		for (int i = topFirst.Length - 1; i >= 0; i--)
			copy.Push(copyItem == null ? topFirst[i] : copyItem(topFirst[i]));
		return copy;
	}

	internal static HashSet<T> Copy<T>(HashSet<T> items, ValueTransformer<T> copyItem)
	{
		if (items == null)
			return null;
		HashSet<T> copy = new HashSet<T>();
		foreach (T item in items)
			copy.Add(copyItem == null ? item : copyItem(item));
		return copy;
	}
}
