/// <summary>
/// A record of _g462.2, LibraryConverter, with the fields its callers read and set.
/// </summary>
internal class Copyright_LorriVik_g720
{
	internal bool _g722;
	internal bool _g723;
}
