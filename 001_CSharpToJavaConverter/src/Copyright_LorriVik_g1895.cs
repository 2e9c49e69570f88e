/// <summary>
/// The delegate type of a parameter.
/// </summary>
internal class Copyright_LorriVik_g1895
{
}
