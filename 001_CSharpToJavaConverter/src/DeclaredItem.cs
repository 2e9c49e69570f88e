/// <summary>
/// A declared item as Program.BlockHelpers.cs uses it, with the fields its callers read and set.
/// </summary>
internal class DeclaredItem
{
	internal int LineIndex;
	internal string Name;
}
