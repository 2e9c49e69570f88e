/// <summary>
/// An error found while a source file was parsed.
/// </summary>
internal class ParseError
{
}
