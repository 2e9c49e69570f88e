/// <summary>
/// The dimensions of one array suffix of a type.
/// </summary>
internal class BracketDimensions
{
}
