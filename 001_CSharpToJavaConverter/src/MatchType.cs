/// <summary>
/// Which end of a search term Search keys it by: its first characters (Leading) or its last
/// characters (Reverse).
/// </summary>
internal enum MatchType
{
	Leading,
	Reverse
}
