/// <summary>
/// A variable as DetermineTypes and CommentConversionProcess use it, with the fields its callers read and set.
/// </summary>
internal class Variable
{
	internal string Name;
}
