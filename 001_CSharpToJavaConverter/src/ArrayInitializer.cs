/// <summary>
/// An array initializer as DetermineTypes uses it, with the fields its callers read and set.
/// </summary>
internal class ArrayInitializer
{
	internal bool IsNew;
	internal string Name;
	internal string TypeName;
}
