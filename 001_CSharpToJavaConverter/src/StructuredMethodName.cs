/// <summary>
/// A method of a searched package, as returned by the package search.
/// </summary>
internal class StructuredMethodName
{
}
