/// <summary>
/// The C# statement tests under another _g build name; each member calls CSharpTests: _g256 the
/// type parameter list of a method or delegate header.
/// </summary>
internal static class _g227
{
	internal static string _g256(string statement) => CSharpTests.GetMethodTypeParameters(statement);
}
