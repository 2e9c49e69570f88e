/// <summary>
/// The name another _g build uses for ExpressionTypes (the _g1442 build's class, numbered 101
/// higher); each member calls the existing one. _g1596 is the type-name match of QualifiedNameMatcher.
/// </summary>
internal static class _g1543
{
    /// <summary>
    /// Every caller passes false as the last argument; ExpressionTypes has no such option.
    /// </summary>
    internal static bool _g103(string expression, bool allowMembers, out string typeName, out string genericArguments, out string arraySuffix, bool lastArgument) { return ExpressionTypes.TryGetExpressionType(expression, allowMembers, out typeName, out genericArguments, out arraySuffix); }
    internal static bool _g1554(string expression) { return ExpressionTypes.IsStringExpression(expression); }
    internal static bool _g1556(string expression) { return ExpressionTypes.IsIntegralScalarExpression(expression); }
    internal static bool _g1559(string typeName) { return ExpressionTypes.IsIntegralType(typeName); }
    internal static bool _g1574(PrimitiveType type) { return ExpressionTypes.IsNumericType(type); }
    internal static bool _g1577(string typeName) { return ExpressionTypes.IsKnownType(typeName); }
    internal static PrimitiveType _g1583(string typeName) { return ExpressionTypes.GetPrimitiveType(typeName); }
    internal static bool Copyright_LorriVik_g1585(string typeName) { return ExpressionTypes.IsValueType(typeName); }
    internal static PrimitiveType _g1589(string expression) { return ExpressionTypes.GetExpressionType(expression); }
    internal static bool _g1596(string name, string qualifiedName) { return QualifiedNameMatcher.MatchesTypeName(name, qualifiedName); }
    internal static string Copyright_LorriVik_g1285(string expression, bool allowMembers) { return ExpressionTypes.GetExpressionTypeName(expression, allowMembers); }
}
