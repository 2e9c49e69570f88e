// The members of TypeHelper its callers use for the type of an expression or a type name; each
// calls the existing one in ExpressionTypes.
internal static partial class TypeHelper
{
    internal static bool IsStringExpression(string expression) { return ExpressionTypes.IsStringExpression(expression); }
    internal static PrimitiveType GetExpressionType(string expression) { return ExpressionTypes.GetExpressionType(expression); }
    internal static bool IsNumericType(PrimitiveType type) { return ExpressionTypes.IsNumericType(type); }
    internal static PrimitiveType GetNativeType(string typeName) { return ExpressionTypes.GetPrimitiveType(typeName); }
    internal static string GetJavaTypeName(PrimitiveType type) { return ExpressionTypes.GetTypeName(type); }
    internal static bool IsIntegralTypeName(string typeName) { return ExpressionTypes.IsIntegralType(typeName); }
    internal static bool TryGetVariableType(string expression, bool allowMembers, out string typeName, out string genericArguments, out string arraySuffix) { return ExpressionTypes.TryGetExpressionType(expression, allowMembers, out typeName, out genericArguments, out arraySuffix); }
}
