/// <summary>
/// The code generation settings and steps under the name HelperMethods uses; _g1943.cs, the other
/// version of those members, reads the indent and the temporary names through _g1781. Each member
/// calls ConversionUtilities, or ConversionHelper for array initializers.
/// </summary>
internal static class CodeGeneration
{
	internal static string IndentUnit => ConversionUtilities.IndentString;
	internal static string NextTempVariableName => ConversionUtilities.NextTempVariableName;
	internal static void ResetTempNames() => ConversionUtilities.ResetTempVariableCounter();
	internal static void ConvertArrayInitializer(ref string line, string elementType, VariableKind kind, int openBrace, ref int closeBrace) => ConversionHelper.ConvertArrayInitializer(ref line, elementType, kind, openBrace, ref closeBrace);
}
