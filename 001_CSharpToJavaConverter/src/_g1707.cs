/// <summary>
/// The name QualifiedNameMatcher's build uses for ExpressionTypes (as _g1442 and _g1543 in other
/// builds): _g1742 GetPrimitiveType, _g131 TryGetExpressionType. Each member calls the existing one.
/// </summary>
internal static class _g1707
{
	internal static PrimitiveType _g1742(string typeName) => ExpressionTypes.GetPrimitiveType(typeName);
	internal static bool _g131(string expression, bool allowMembers, out string typeName, out string genericArguments, out string arraySuffix) => ExpressionTypes.TryGetExpressionType(expression, allowMembers, out typeName, out genericArguments, out arraySuffix);
}
