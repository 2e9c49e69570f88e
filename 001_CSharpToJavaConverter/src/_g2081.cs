/// <summary>
/// A record of _g1983, with the fields its callers read and set.
/// </summary>
internal class _g2081
{
	internal string _g1193;
	internal _g1659 _g2082;
	internal TypeKind _g2084;
}
