using System.Collections.Generic;

/// <summary>
/// A parameter as the member tracker (Method_AST) records it from a declaration: its modifiers,
/// its default value, its type split into name, type arguments and array suffix, and where that
/// type stands among the type parameters in scope.
/// </summary>
internal partial class ParameterInfo
{
	internal bool IsRef;
	internal bool IsParams;
	internal string DefaultValue = "";
	internal string TypeName = "";
	internal string GenericArguments = "";
	internal string ArraySuffix = "";
	internal MethodVariable TypeReference;
	/// <summary>
	/// The type keys of the overloads whose parameter at this position has another type.
	/// </summary>
	internal List<string> AlternativeTypes = new List<string>();

	internal ParameterInfo(string name, bool isRef, bool isOut, string defaultValue, string typeName, string genericArguments, string arraySuffix, MethodVariable typeReference, bool isParams)
	{
		Name = name;
		IsRef = isRef;
		IsOut = isOut;
		IsRefOrOut = isRef || isOut;
		DefaultValue = defaultValue;
		TypeName = typeName;
		GenericArguments = genericArguments;
		ArraySuffix = arraySuffix;
		TypeReference = typeReference;
		IsParams = isParams;
		ParameterType = new TypeInfo();
	}

	/// <summary>
	/// A copy that shares the type indexes but keeps its own list of alternative types.
	/// </summary>
	internal ParameterInfo Copy
	{
		get
		{
			ParameterInfo copy = (ParameterInfo)MemberwiseClone();
			copy.AlternativeTypes = new List<string>(AlternativeTypes);
			return copy;
		}
	}

	internal void SetType(string typeName, string genericArguments, string arraySuffix)
	{
		TypeName = typeName;
		GenericArguments = genericArguments;
		ArraySuffix = arraySuffix;
	}

	/// <summary>
	/// The declared type, or null for a parameter without one (such as __arglist).
	/// </summary>
	internal TargetType GetParameterType()
	{
		if (TypeName.Length == 0 || TypeName == "__arglist")
		{
			return null;
		}
		return new TargetType(TypeName, GenericArguments, ArraySuffix);
	}

	/// <summary>
	/// The type with a type parameter replaced by the type argument of the call or of its
	/// qualifier.
	/// </summary>
	internal TargetType GetResolvedParameterType(string qualifier, string typeArguments)
	{
		if (TypeName.Length == 0 || TypeName == "__arglist")
		{
			return null;
		}
		string typeName = TypeName;
		string genericArguments = GenericArguments;
		string arraySuffix = ArraySuffix;
		GenericsHelper.ResolveGenericType(false, typeArguments, TypeReference, qualifier, ref typeName, ref genericArguments, ref arraySuffix);
		return new TargetType(typeName, genericArguments, arraySuffix);
	}

	// Other names the callers use for the fields above (GenericTypeIndexing, StatementConversionHelper).
	internal ref MethodVariable Indexes => ref TypeReference;
	internal ref string TypeSuffix => ref ArraySuffix;
	internal ref string _g428 => ref Name;
	internal ref string _g2066 => ref DefaultValue;
}
