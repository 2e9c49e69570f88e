/// <summary>
/// A record of ExpressionInfo, MethodClasses, with the fields its callers read and set.
/// </summary>
internal class _g1801
{
	internal string DeclaredType;
	internal object Value1;
	internal string TypeArguments;
	internal string TypeSuffix;
	internal bool Value4;
	internal GenericTypeIndexes Position;
	internal bool IsNullable;
	internal bool _g1809;

	internal _g1801(string declaredType, object value1, string typeArguments, string typeSuffix, bool value4, GenericTypeIndexes position, bool isNullable)
	{
		DeclaredType = declaredType;
		Value1 = value1;
		TypeArguments = typeArguments;
		TypeSuffix = typeSuffix;
		Value4 = value4;
		Position = position;
		IsNullable = isNullable;
	}
}
