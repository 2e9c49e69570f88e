/// <summary>
/// A declared item as Program.3 uses it, with the fields its callers read and set.
/// </summary>
internal class DeclaredItem
{
	internal int LineIndex;
	internal string Name;
}
