/// <summary>
/// A _g build's name of the member registry Method_AST (_g2001.cs is that build's copy of it, by
/// member order): _g1206 IsClassMember, _g1212 IsVariableName, _g1234 IsStaticMethod.
/// </summary>
internal static class _g2001
{
	internal static bool _g1206(string name) => Method_AST.IsClassMember(name);
	internal static bool _g1212(string name) => Method_AST.IsVariableName(name);
	internal static bool _g1234(string name) => Method_AST.IsStaticMethod(name);
}
