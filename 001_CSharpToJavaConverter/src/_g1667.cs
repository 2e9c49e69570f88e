/// <summary>
/// The converter that owns a pending member.
/// </summary>
internal class _g1667
{
}
