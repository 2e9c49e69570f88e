/// <summary>
/// One base type or interface named in a type header: its short, written and converted names and
/// its type arguments.
/// </summary>
internal class BaseTypeInfo
{
	internal string ShortName;
	internal string Name;
	internal string ConvertedName;
	internal string TypeArguments;

	internal BaseTypeInfo(string shortName, string name, string convertedName, string typeArguments)
	{
		ShortName = shortName;
		Name = name;
		ConvertedName = convertedName;
		TypeArguments = typeArguments;
	}

	internal bool IsGeneric
	{
		get
		{
			return TypeArguments.Length > 0;
		}
	}

	// Other names the callers use for the fields above.
	internal ref string Copyright_LorriVik_g1755 => ref ShortName;
	internal ref string _g1756 => ref Name;
	internal ref string _g1757 => ref ConvertedName;
	internal ref string _g1758 => ref TypeArguments;
}
