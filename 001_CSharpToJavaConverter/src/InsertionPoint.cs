/// <summary>
/// Where declarations are inserted before a statement.
/// </summary>
internal class InsertionPoint
{
}
