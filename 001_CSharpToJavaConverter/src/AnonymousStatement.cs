/// <summary>
/// An anonymous statement as CSharpTests uses it, with the fields its callers read and set.
/// </summary>
internal class AnonymousStatement
{
	internal BlockType Kind;
}
