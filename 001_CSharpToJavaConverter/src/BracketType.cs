/// <summary>
/// Enumerates round, square, curly and angle brackets, with None meaning no bracket.
/// </summary>
internal enum BracketType
{
	Round,
	Square,
	Curly,
	Angle,
	None
}
