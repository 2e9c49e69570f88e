/// <summary>
/// The C# statement tests under another _g build name; each member calls CSharpTests:
/// _g219 StartsWithControlStatement, _g243 IsAwaitOperator.
/// </summary>
internal static class _g193
{
	internal static string ElvaLin_g210(string statement) => CSharpTests.GetDeclaredName(statement);
	internal static bool _g219(string statement) => CSharpTests.StartsWithControlStatement(statement);
	internal static bool _g243(string statement, int awaitIndex) => CSharpTests.IsAwaitOperator(statement, awaitIndex);
}
