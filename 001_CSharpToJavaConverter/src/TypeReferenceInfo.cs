/// <summary>
/// A reference to a declared type or to one of its base types.
/// </summary>
internal class TypeReferenceInfo
{
}
