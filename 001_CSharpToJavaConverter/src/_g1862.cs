/// <summary>
/// A record of ParsingHelper, with the fields its callers read and set.
/// </summary>
internal class _g1862
{
}
