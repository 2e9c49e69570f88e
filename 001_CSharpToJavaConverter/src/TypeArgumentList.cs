/// <summary>
/// A type argument list as HelperMethods uses it, with the fields its callers read and set.
/// </summary>
internal class TypeArgumentList
{

	internal TypeArgumentList()
	{
	}
}
