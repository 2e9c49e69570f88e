/// <summary>
/// A base type or interface of a declared type.
/// </summary>
internal class Copyright_LorriVik_g1505
{
}
