/// <summary>
/// A node of a parsed expression.
/// </summary>
internal class ExpressionNode
{
}
