/// <summary>
/// The result of looking up a type by name and type argument count.
/// </summary>
internal class TypeLookupResult
{
}
