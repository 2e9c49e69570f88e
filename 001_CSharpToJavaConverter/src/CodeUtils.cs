using System.Collections.Generic;

/// <summary>
/// The code helpers under the name SharedProjectHelper uses; each member calls ConversionUtilities
/// (as FrameworkTypeHelper, its _a build twin, calls them at the same places: a number whose double
/// value exceeds its integer value has a fraction, an identifier is looked up as a member, and a
/// Java indexer "x.get(i)" is taken off).
/// </summary>
internal static class CodeUtils
{
	internal static List<string> BuiltInFunctionCallEndsWith => ConversionUtilities.StringReturningMethods;
	internal static string IndentUnit => ConversionUtilities.IndentString;
	internal static string GetIndent(int level) => ConversionUtilities.GetIndentation(level);
	internal static string GetElementType(string typeArguments) => ConversionUtilities.GetGenericTypeArgument(typeArguments);
	internal static bool IsNumberLiteral(string text) => ConversionUtilities.IsNumericLiteral(text);
	internal static double GetNumberLength(string text) => ConversionUtilities.ToDouble(text);
	internal static int GetIntegerPartLength(string text) => ConversionUtilities.ToInt(text);
	internal static bool IsMemberCall(string expression) => ConversionUtilities.IsValidIdentifier(expression);
	internal static bool RemoveIndexer(ref string expression) => ConversionUtilities.RemoveGetCall(ref expression);
}
