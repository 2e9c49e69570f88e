/// <summary>
/// The _g524 build's name of the member and variable registry Method_AST; each member calls the
/// existing one. _g1325 tells a method name from a delegate variable, _g1287 any known member or
/// variable name, and _g1331 gives a variable's record.
/// </summary>
internal static class _g2102
{
	internal static bool _g1287(string name) => Method_AST.IsKnownName(name);
	internal static bool Copyright_LorriVik_g1325(string name) => Method_AST.IsMethodName(name);
	internal static FieldData _g1331(string name) => Method_AST.FindVariable(name);
}
