using System.Collections.Generic;

/// <summary>
/// The string member lists and expression type tests under the name HelperMethods uses; _g1943.cs,
/// the other version of those members, reads the same lists at the same places through _g1707.
/// Each member calls ExpressionTypes.
/// </summary>
internal static class AllArrayNames
{
	// Members returning a string, by the form they are indexed in: properties (x.Name[0]),
	// parameterless methods (x.Trim()[0]) and methods with arguments (x.Substring(1)[0]).
	internal static List<string> standardArrays => ExpressionTypes.StringProperties;
	internal static List<string> arrayMethodsUsingSquareBracket => ExpressionTypes.StringParameterlessMethods;
	internal static List<string> arrayMethodsUsingRoundBracket => ExpressionTypes.StringMethods;

	internal static bool IsPrimitiveType(string typeName) => ExpressionTypes.IsValueType(typeName);
	internal static PrimitiveType GetTypeCategory(string typeName) => ExpressionTypes.GetPrimitiveType(typeName);
	internal static bool TryInferType(string expression, bool allowMembers, out string typeName, out string typeArguments, out string arraySuffix, bool unused) => ExpressionTypes.TryGetExpressionType(expression, allowMembers, out typeName, out typeArguments, out arraySuffix);
}
