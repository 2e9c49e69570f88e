/// <summary>
/// The symbol table under the name QualifiedNameMatcher's build uses: _g313 is the test whether a
/// declared type derives from another, which the type scans (CodeDetails, _g272.cs) answer for the
/// types they registered. Each member calls the existing one.
/// </summary>
internal static class _g2332
{
	internal static bool _g313(string typeName, int typeArgumentCount, bool isGeneric, string baseTypeName, bool baseIsGeneric) => CodeDetails.InheritsFrom(typeName, baseTypeName);
}
