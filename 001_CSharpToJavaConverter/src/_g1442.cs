/// <summary>
/// The name some callers use for ExpressionTypes; each member calls the existing one. _g1492 is
/// the type-name match of QualifiedNameMatcher (as _g1543._g1596 in another build).
/// </summary>
internal static class _g1442
{
    internal static bool _g1453(string expression) { return ExpressionTypes.IsStringExpression(expression); }
    internal static bool Copyright_LorriVik_g1455(string expression) { return ExpressionTypes.IsIntegralScalarExpression(expression); }
    internal static PrimitiveType Copyright_LorriVik_g1480(string typeName) { return ExpressionTypes.GetPrimitiveType(typeName); }
    internal static PrimitiveType _g1486(string expression) { return ExpressionTypes.GetExpressionType(expression); }
    internal static bool _g97(string expression, bool allowMembers, out string typeName, out string genericArguments, out string arraySuffix) { return ExpressionTypes.TryGetExpressionType(expression, allowMembers, out typeName, out genericArguments, out arraySuffix); }
    internal static string _g1198(string expression, bool allowMembers) { return ExpressionTypes.GetExpressionTypeName(expression, allowMembers); }
    internal static bool _g1492(string name, string qualifiedName) { return QualifiedNameMatcher.MatchesTypeName(name, qualifiedName); }
}
