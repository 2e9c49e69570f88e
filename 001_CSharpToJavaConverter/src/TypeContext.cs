using System.Collections.Generic;

/// <summary>
/// A class or struct on the converter's type stack, with its type parameters and the indexers it
/// declares.
/// </summary>
internal class TypeContext
{
	internal string Name;
	internal string TypeParameters;
	internal bool IsStruct;
	internal bool IsStatic;
	internal List<IndexerInfo> Indexers;

	internal TypeContext(string name, string typeParameters, bool isStruct, bool isStatic)
	{
		Name = name;
		TypeParameters = typeParameters;
		IsStruct = isStruct;
		IsStatic = isStatic;
		Indexers = TargetLanguage.GetIndexers(name);
	}

	/// <summary>
	/// Copy that shares the indexer list with the original.
	/// </summary>
	internal TypeContext Clone
	{
		get
		{
			return (TypeContext)MemberwiseClone();
		}
	}

	// Other names the callers use for the members above.
	internal TypeContext Copy => Clone;
	internal TypeContext z_a489 => Clone;
	internal ref string z_a1075 => ref Name;
	internal ref string z_a1076 => ref TypeParameters;
	internal ref string FullName => ref TypeParameters;
	internal ref bool z_a1077 => ref IsStruct;
	internal ref bool Flag => ref IsStruct;
	internal ref bool z_a1078 => ref IsStatic;
	internal ref List<IndexerInfo> z_a1079 => ref Indexers;
	internal ref List<IndexerInfo> GenericParameters => ref Indexers;
}
