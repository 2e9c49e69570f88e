/// <summary>
/// A type modifiers as z_a989 uses it, with the fields its callers read and set.
/// </summary>
internal class TypeModifiers
{
	internal bool IsReference;
	internal bool IsOutput;
	internal bool IsValueType;
	internal bool Value3;
	internal int ArrayDimensions;
	internal int NullableDimensions;

	internal TypeModifiers(bool isReference, bool isOutput, bool isValueType, bool value3, int arrayDimensions, int nullableDimensions)
	{
		IsReference = isReference;
		IsOutput = isOutput;
		IsValueType = isValueType;
		Value3 = value3;
		ArrayDimensions = arrayDimensions;
		NullableDimensions = nullableDimensions;
	}
}
