/// <summary>
/// A member of a .NET Framework type as listed by the framework type map.
/// </summary>
internal class Copyright_LorriVik_g625
{
}
