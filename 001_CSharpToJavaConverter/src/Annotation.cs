/// <summary>
/// An annotation of a type declaration.
/// </summary>
internal class Annotation
{
}
