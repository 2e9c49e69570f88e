/// <summary>
/// A member found in a type.
/// </summary>
internal class _g1657
{
}
