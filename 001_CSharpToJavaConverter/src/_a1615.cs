/// <summary>
/// The arguments of one line, as cached by a resolved type reference.
/// </summary>
internal class _a1615
{
}
