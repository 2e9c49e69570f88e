/// <summary>
/// A mapped type as TokenMap uses it, with the fields its callers read and set.
/// </summary>
internal class MappedType
{

	internal MappedType()
	{
	}
}
