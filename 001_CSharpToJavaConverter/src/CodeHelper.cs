using System.Collections.Generic;

/// <summary>
/// Code helpers under the name TargetLanguage (z_a989.cs) uses; each member calls
/// ConversionUtilities.
/// </summary>
internal static class CodeHelper
{
	internal static void StripGenericArguments(ref string typeName) => ConversionUtilities.RemoveGenericArguments(ref typeName);
	internal static bool ContainsFileName(string name, Dictionary<string, List<string>> namesByKey, string key) => ConversionUtilities.IsMemberInClassScope(name, namesByKey, key);
	internal static bool IsIdentifier(string name) => ConversionUtilities.IsValidIdentifier(name);
	internal static bool IsIntegerLiteral(string expression) => ConversionUtilities.IsIntegerLiteral(expression);
}
