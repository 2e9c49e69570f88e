/// <summary>
/// A name index of items looked up by name.
/// </summary>
internal class _a1088<T> : NameIndex<T>
{
}
