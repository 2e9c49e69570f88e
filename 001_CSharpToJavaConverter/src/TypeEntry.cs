using System.Collections.Generic;

/// <summary>
/// A type declared in the converted code, as the type registry keeps it: its name, kind and type
/// parameters, its base class and the other types it implements, and the operators it declares.
/// </summary>
internal class TypeEntry
{
	internal string Name;
	internal string FullName;
	internal TypeKind Kind;
	internal string TypeParameters = "";
	internal int TypeParameterCount;
	internal bool IsStaticClass;
	internal TypeReference BaseClass;
	internal List<TypeReference> Interfaces = new List<TypeReference>();
	internal TypeReference DefaultConstructor;
	internal List<OperatorEntry> TargetOperators;

	internal TypeEntry(string name, TypeKind kind)
	{
		Name = name;
		FullName = name;
		Kind = kind;
	}

	internal TypeEntry(string name, string fullName, TypeKind kind, string typeParameters)
	{
		Name = name;
		FullName = fullName;
		Kind = kind;
		TypeParameters = typeParameters;
	}

	// Other names the callers use for the fields above.
	internal ref TypeKind TypeOf => ref Kind;
	internal ref TypeReference BaseType => ref BaseClass;
	internal ref List<TypeReference> BaseTypeReferences => ref Interfaces;
}
