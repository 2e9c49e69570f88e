/// <summary>
/// Where a type comes from among generic arguments: the index of the type parameter and of the
/// type argument, of the class and of the method; -1 means none.
/// </summary>
internal partial class GenericTypeIndexes
{
	internal int TypeIndex = -1;
	internal int TypeArgIndex = -1;
	internal int MethodTypeIndex = -1;
	internal int MethodTypeArgIndex = -1;

	internal GenericTypeIndexes()
	{
	}

	internal GenericTypeIndexes(int typeIndex, int typeArgIndex)
	{
		TypeIndex = typeIndex;
		TypeArgIndex = typeArgIndex;
	}

	internal GenericTypeIndexes(int typeIndex, int typeArgIndex, int methodTypeIndex, int methodTypeArgIndex)
	{
		TypeIndex = typeIndex;
		TypeArgIndex = typeArgIndex;
		MethodTypeIndex = methodTypeIndex;
		MethodTypeArgIndex = methodTypeArgIndex;
	}

	/// <summary>
	/// The indexes of the named type among the type parameters in scope.
	/// </summary>
	internal GenericTypeIndexes(string typeName, string typeArguments)
	{
		ConversionContext.ResolveTypeIndices(typeName, typeArguments, out TypeIndex, out TypeArgIndex);
	}

	/// <summary>
	/// Shallow copy.
	/// </summary>
	internal GenericTypeIndexes Copy
	{
		get
		{
			return (GenericTypeIndexes)MemberwiseClone();
		}
	}

	// Other names the callers use for the members above.
	internal ref int TypeParameterIndex => ref TypeIndex;
	internal ref int ParameterPosition => ref TypeIndex;
	internal ref int GenericParameterIndex => ref TypeIndex;
	internal ref int TypeParameterPosition => ref TypeIndex;
	internal ref int MethodTypeParameterIndex => ref MethodTypeIndex;
	internal ref int MethodSlot => ref TypeIndex;
	internal ref int ClassSlot => ref TypeArgIndex;
	internal ref int GenericPosition => ref MethodTypeIndex;
	internal ref int ElementSlot => ref MethodTypeArgIndex;
	internal ref int Copyright_LorriVik_g530 => ref TypeIndex;
	internal GenericTypeIndexes _g736 => Copy;
}
