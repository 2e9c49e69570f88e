/// <summary>
/// The name MemberConversions uses for the type of an expression (ExpressionTypes) and the Java
/// primitive check (JavaHelperFunctions); each member calls the existing one.
/// </summary>
internal static class TypeAnalyzer
{
    internal static bool TryParseArrayCreation(string expression, bool allowMembers, out string typeName, out string genericArguments, out string arraySuffix) { return ExpressionTypes.TryGetExpressionType(expression, allowMembers, out typeName, out genericArguments, out arraySuffix); }
    internal static bool IsPrimitiveType(string typeName) { return JavaHelperFunctions.IsPrimitiveType(typeName); }
}
