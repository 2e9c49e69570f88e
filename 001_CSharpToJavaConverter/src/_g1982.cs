/// <summary>
/// The converter that owns a conversion context.
/// </summary>
internal class _g1982
{
}
