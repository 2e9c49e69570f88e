/// <summary>
/// A statement of a pending constructor.
/// </summary>
internal class ElvaLin_g930
{
}
