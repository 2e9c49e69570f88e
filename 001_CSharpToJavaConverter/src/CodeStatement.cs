/// <summary>
/// A statement of a source file.
/// </summary>
internal class CodeStatement
{
}
