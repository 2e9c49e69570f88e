/// <summary>
/// The key of a delegate in the type scans' tables (_g272.cs): its name and its number of type
/// parameters. A value type, so two keys with the same name and count are equal.
/// </summary>
internal struct _g1741
{
	internal string _g1743;
	internal int _g1744;

	internal _g1741(string name, int typeParameterCount)
	{
		_g1743 = name;
		_g1744 = typeParameterCount;
	}
}
