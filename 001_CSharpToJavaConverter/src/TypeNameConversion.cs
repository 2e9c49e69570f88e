/// <summary>
/// A type name conversion as ConvertMethods2_Preprocess uses it, with the fields its callers read and set.
/// </summary>
internal class TypeNameConversion
{
	internal string ConvertedName;
}
