/// <summary>
/// A generic type entry as TypeInfoCache uses it, with the fields its callers read and set.
/// </summary>
internal class GenericTypeEntry
{
	internal string TypeName;
	internal int Position;

	internal GenericTypeEntry(string typeName, int position)
	{
		TypeName = typeName;
		Position = position;
	}
}
