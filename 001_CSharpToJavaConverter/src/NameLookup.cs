/// <summary>
/// A name index under the name the delegate manager uses for it.
/// </summary>
internal class NameLookup<T> : NameIndex<T>
{
}
