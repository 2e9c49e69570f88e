using System.Collections.Generic;

/// <summary>
/// A name index under the names the assembly reference uses for it.
/// </summary>
internal class _g1443<T> : NameIndex<T>
{
	internal int Copyright_LorriVik_g1445 => Count;
	internal void _g1446(T item, string name) => Add(item, name);
	internal List<T> _g1447(string name) => Find(name);
}
