/// <summary>
/// Pairs a type's short name with its full name and type-parameter count.
/// </summary>
internal class TypeNameData
{
	internal string Name;
	internal string FullName;
	internal int TypeParameters;


	internal TypeNameData(string name, string fullName, int typeParameters)
	{
		Name = name;
		FullName = fullName;
		TypeParameters = typeParameters;
	}
}
