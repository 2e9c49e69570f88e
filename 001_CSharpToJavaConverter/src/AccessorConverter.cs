using System.Collections.Generic;

/// <summary>
/// The argument and accessor steps the member tracker (Method_AST) calls under this name; each
/// member calls the existing one.
/// </summary>
internal static class AccessorConverter
{
	internal static bool ApplyNamedArguments(ref string arguments, int parameterCount, List<ParameterInfo> parameters) => StatementConversionHelper.ReorderNamedArguments(ref arguments, parameterCount, parameters);
	internal static void ConvertPropertyAccess(ref string code, ConversionState state, string propertyName, ref int qualifierStart, ref int nameStart, ref int nameEnd, string qualifier, List<OperatorOverload> operatorOverloads, List<string> lines, ref int lineIndex, System.Text.StringBuilder output, string propertyType) => StatementConversionHelper.ConvertPropertyIncrementOrDecrement(ref code, state, propertyName, ref qualifierStart, ref nameStart, ref nameEnd, qualifier, operatorOverloads, lines, ref lineIndex, output, propertyType);
}
