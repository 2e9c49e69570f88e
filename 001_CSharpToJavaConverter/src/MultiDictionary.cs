using System.Collections.Generic;

/// <summary>
/// A name index under the name the method reference converter uses for it.
/// </summary>
internal class MultiDictionary<T> : NameIndex<T>
{
	internal List<T> Get(string name) => Find(name);
}
