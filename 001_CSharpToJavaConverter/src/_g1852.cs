/// <summary>
/// The block a statement is converted in.
/// </summary>
internal class _g1852
{
}
