/// <summary>
/// A type parts as ExpressionTypes uses it, with the fields its callers read and set.
/// </summary>
internal class TypeParts
{
	internal string BaseType;
	internal string GenericPart;
	internal string ArrayPart;

	internal TypeParts(string baseType, string genericPart, string arrayPart)
	{
		BaseType = baseType;
		GenericPart = genericPart;
		ArrayPart = arrayPart;
	}
}
