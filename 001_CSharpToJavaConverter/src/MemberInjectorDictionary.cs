using System.Collections.Generic;

/// <summary>
/// A name index under the name the assembly type extraction uses for it.
/// </summary>
internal class MemberInjectorDictionary<T> : NameIndex<T>
{
	internal List<T> GetList(string name) => Find(name);
}
