/// <summary>
/// The name the _g706 build uses for ExpressionTypes (as _g1442 and _g1543 in other builds); each
/// member calls the existing one. _g1736, the converted name of a base type, is NameConverter's.
/// </summary>
internal static class Copyright_LorriVik_g1690
{
    internal static string _g133(string expression, bool allowMembers) { return ExpressionTypes.GetExpressionTypeName(expression, allowMembers); }
    internal static bool _g1699(string expression) { return ExpressionTypes.IsStringExpression(expression); }
    internal static PrimitiveType _g1733(string expression) { return ExpressionTypes.GetExpressionType(expression); }
    internal static string _g1736(string typeName, bool isGeneric) { return NameConverter.ConvertTypeName(typeName, isGeneric); }
}
