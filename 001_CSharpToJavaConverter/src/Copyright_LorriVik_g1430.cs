using System.Collections.Generic;

/// <summary>
/// A name index under the names the local variable tracker uses for it.
/// </summary>
internal class Copyright_LorriVik_g1430<T> : NameIndex<T>
{
	internal void _g1431() => Clear();
	internal void _g1433(T item, string name) => Add(item, name);
	internal List<T> _g1434(string name) => Find(name);
}
