/// <summary>
/// One pointer level of a declared type.
/// </summary>
internal class PointerDimension
{
}
