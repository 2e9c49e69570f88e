/// <summary>
/// A modifier of an expression context.
/// </summary>
internal class _g609
{
}
