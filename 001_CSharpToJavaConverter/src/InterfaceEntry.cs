/// <summary>
/// An interface entry as ReflectedLibrary uses it, with the fields its callers read and set.
/// </summary>
internal class InterfaceEntry
{
	internal string FullName;
	internal string Name;
	internal int Arity;

	internal InterfaceEntry(string fullName, string name, int arity)
	{
		FullName = fullName;
		Name = name;
		Arity = arity;
	}
}
