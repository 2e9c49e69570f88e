/// <summary>
/// The symbol tests under the name CSharpTests uses for an event handler: IsMethodReference is
/// the symbol collector's method test (as LineClassifier's _a1663._a1696), IsVariable its test for
/// a known variable. Each member calls z_a1309.
/// </summary>
internal static class DelegateTests
{
	internal static bool IsMethodReference(string name) => z_a1309.z_a1318(name);
	internal static bool IsVariable(string name) => z_a1309.z_a1333(name);
}
