/// <summary>
/// Where a statement starts and ends in converted code.
/// </summary>
internal class StatementPosition
{
}
