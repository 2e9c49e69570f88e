/// <summary>
/// A line reference as LocalExtensions uses it, with the fields its callers read and set.
/// </summary>
internal class LineReference
{
	internal int LineIndex;
}
