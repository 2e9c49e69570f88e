/// <summary>
/// The name MemberConversions uses for the identifier parsing of TypeParsing and the expression
/// type checks of ExpressionTypes (the _g524 build's _g775 and _g1543): the type of an expression,
/// whether it is a value type and whether it is integral; each member calls the existing one.
/// </summary>
internal static class IdentifierParser
{
    internal static string GetLeadingIdentifier(string text) { return CSharpToVBConverter.TypeParsing.ParseForIdentifier(text); }
    internal static bool TryParse(string expression, bool allowMembers, out string typeName, out string genericArguments, out string arraySuffix, bool unused) { return ExpressionTypes.TryGetExpressionType(expression, allowMembers, out typeName, out genericArguments, out arraySuffix); }
    internal static bool IsLocalVariable(string typeName) { return ExpressionTypes.IsValueType(typeName); }
    internal static bool IsField(string typeName) { return ExpressionTypes.IsIntegralType(typeName); }
}
