/// <summary>
/// A member of a framework type.
/// </summary>
internal class _g1362
{
}
