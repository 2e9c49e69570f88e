// The members of TypeHelper the main pass uses for the type of an expression or a type name; each
// calls the existing one in ExpressionTypes. The size a sizeof is given comes from the primitive
// type of its type name.
internal static partial class TypeHelper
{
    internal static bool IsStringType(string expression) { return ExpressionTypes.IsStringExpression(expression); }
    internal static PrimitiveType SizeOf(string typeName) { return ExpressionTypes.GetPrimitiveType(typeName); }
    internal static bool TryParseType(string expression, bool allowMembers, out string typeName, out string genericArguments, out string arraySuffix, bool lastArgument) { return ExpressionTypes.TryGetExpressionType(expression, allowMembers, out typeName, out genericArguments, out arraySuffix); }
}
