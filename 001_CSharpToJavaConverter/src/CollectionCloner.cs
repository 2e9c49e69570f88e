using System.Collections.Generic;

/// <summary>
/// The name the source file record uses for CollectionHelper; each member calls the existing one.
/// </summary>
internal static class CollectionCloner
{
	internal static List<T> Clone<T>(List<T> items, ValueTransformer<T> copyItem) { return CollectionHelper.Copy<T>(items, copyItem); }
	internal static HashSet<T> Clone<T>(HashSet<T> items, ValueTransformer<T> copyItem) { return CollectionHelper.Copy<T>(items, copyItem); }
}
