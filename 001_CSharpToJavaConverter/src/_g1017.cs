/// <summary>
/// A member of an expression context.
/// </summary>
internal class _g1017
{
}
