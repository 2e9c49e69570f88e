/// <summary>
/// An import of a converted module.
/// </summary>
internal class ImportStatement
{
}
