/// <summary>
/// A reference to a type: as a base type of a declared type, by its short name, full name, generic
/// name and qualifier; or as the type of a member, by its name, namespace, type arguments and array
/// suffix.
/// </summary>
internal class TypeReference
{
	internal string ShortName = "";
	internal string Name = "";
	internal string GenericName = "";
	internal string Qualifier = "";
	internal int StartIndex = -1;
	internal int TypeParameterCount;
	internal bool IsStaticClass;

	internal string TypeArguments = "";
	internal string ArraySuffix = "";
	internal bool IsNullable;
	internal int ContextTypeParameterIndex = -1;
	internal int TypeParameterIndex = -1;
	internal bool IsBuiltIn;

	internal TypeReference(string shortName, string name, string genericName, string qualifier)
	{
		ShortName = shortName;
		Name = name;
		GenericName = genericName;
		Qualifier = qualifier;
	}

	internal TypeReference(string name, string qualifier, string typeArguments, string arraySuffix, bool isNullable, int contextTypeParameterIndex, int typeParameterIndex, bool isBuiltIn)
	{
		Name = name;
		Qualifier = qualifier;
		TypeArguments = typeArguments;
		ArraySuffix = arraySuffix;
		IsNullable = isNullable;
		ContextTypeParameterIndex = contextTypeParameterIndex;
		TypeParameterIndex = typeParameterIndex;
		IsBuiltIn = isBuiltIn;
	}

	// Other names the callers use for the fields above.
	internal ref string BaseName => ref ShortName;
	internal ref string SimpleName => ref ShortName;
	internal ref string FullName => ref Name;
	internal ref string Scope => ref GenericName;
	internal ref string Namespace => ref Qualifier;
	internal System.Collections.Generic.List<System.Collections.Generic.List<string>> Imports;
}
