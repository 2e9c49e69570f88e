/// <summary>
/// The expression and type tests under the name AssemblyInfoHelper and LanguageSettings use
/// (ExpressionTypes, as _g1442 in another build): the type parts of an expression, a primitive
/// type (the test TargetLanguage makes at the same place), the kind of a built-in type, the type
/// name of an expression and whether a kind is numeric. Each member calls the existing one.
/// </summary>
internal static class _g1453
{
	internal static bool _g116(string expression, bool allowMembers, out string typeName, out string genericArguments, out string arraySuffix) => ExpressionTypes.TryGetExpressionType(expression, allowMembers, out typeName, out genericArguments, out arraySuffix);
	internal static string Copyright_LorriVik_g1225(string expression, bool allowMembers) => ExpressionTypes.GetExpressionTypeName(expression, allowMembers);
	internal static bool Copyright_LorriVik_g1480(PrimitiveType type) => ExpressionTypes.IsNumericType(type);
	internal static bool _g1482(string typeName) => TypeChecks.IsPrimitiveType(typeName);
	internal static PrimitiveType _g1488(string typeName) => ExpressionTypes.GetPrimitiveType(typeName);
}
