/// <summary>
/// A node of a parsed source file.
/// </summary>
internal class SyntaxNode
{
}
