/// <summary>
/// An expression generated for an event.
/// </summary>
internal class _g1903
{
}
