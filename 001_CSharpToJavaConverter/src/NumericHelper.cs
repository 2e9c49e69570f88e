/// <summary>
/// The name TargetSnippets uses for the numeric literal helpers of NumericLiterals; each member
/// calls the existing one.
/// </summary>
internal static class NumericHelper
{
    internal static bool IsNumericValue(string text) { return NumericLiterals.IsNumber(text); }
    internal static bool IsNumericValue(string text, out NativeType integerType) { return NumericLiterals.IsInteger(text, out integerType); }
    internal static bool IsNumericLiteral(string text) { return NumericLiterals.IsNumber(text); }
    internal static int ParseInteger(string text) { return NumericLiterals.ToInt(text); }
    internal static int CountHexDigits(string text, int index) { return NumericLiterals.GetHexDigitCount(text, index); }
}
