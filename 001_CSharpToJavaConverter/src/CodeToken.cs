/// <summary>
/// A token of a source file.
/// </summary>
internal class CodeToken
{
}
