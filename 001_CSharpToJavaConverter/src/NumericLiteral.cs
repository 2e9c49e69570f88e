/// <summary>
/// The name some callers use for members of NumericLiterals; each member calls the existing one.
/// </summary>
internal static partial class NumericLiteral
{
    internal static void RemoveSuffix(ref string line, string suffix, string replacement) { NumericLiterals.ReplaceLiteralSuffix(ref line, suffix, replacement); }
    internal static bool IsNumeric(string text) { return NumericLiterals.IsNumber(text); }
}
