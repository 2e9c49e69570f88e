/// <summary>
/// The member registry Method_AST under the name ParsingHelper's build uses:
/// Copyright_LorriVik_g1250 FindVariable (a local, or a field of the current class). Each member
/// calls the existing one.
/// </summary>
internal static class _g1908
{
	internal static FieldData Copyright_LorriVik_g1250(string name) => Method_AST.FindVariable(name);
}
