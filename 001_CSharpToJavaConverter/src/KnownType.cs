using System.Collections.Generic;

/// <summary>
/// A type declared in the converted code, as found by the type scan: its kind, its type parameters
/// and, once the base-class pass has run, its base class and the other types it derives from.
/// </summary>
internal class KnownType
{
	internal string Name;
	internal BaseTypeInfo BaseClass;
	internal List<BaseTypeInfo> BaseTypes = new List<BaseTypeInfo>();
	internal TypeKind Kind;
	internal List<string> TypeParameters;
	internal string FullName = "";
	/// <summary>
	/// The operators the type overloads, as the member tracker records them from its operator
	/// declarations.
	/// </summary>
	internal List<OperatorInfo> Operators;

	internal KnownType(string name, TypeKind kind, List<string> typeParameters)
	{
		Name = name;
		Kind = kind;
		TypeParameters = typeParameters;
	}

	internal KnownType(string name, string fullName, TypeKind kind, List<string> typeParameters) : this(name, kind, typeParameters)
	{
		FullName = fullName;
	}

	// Other names the callers use for the fields above.
	internal ref string _g2256 => ref Name;
	internal ref BaseTypeInfo _g2257 => ref BaseClass;
	internal ref List<BaseTypeInfo> _g2258 => ref BaseTypes;
	internal ref TypeKind _g2259 => ref Kind;
	internal ref List<string> _g2260 => ref TypeParameters;
}
