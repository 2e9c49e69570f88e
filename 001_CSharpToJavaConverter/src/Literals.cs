/// <summary>
/// The name MemberConversion, TargetType and CommonConversions use for the numeric literal helpers
/// of NumericLiterals; each member calls the existing one.
/// </summary>
internal static class Literals
{
    internal static bool TryGetLiteralKind(string text, out PrimitiveType kind) { return NumericLiterals.IsInteger(text, out kind); }
    internal static bool IsNumericLiteral(string text) { return NumericLiterals.IsNumber(text); }
    internal static bool IsNumericLiteral(string text, out PrimitiveType kind) { return NumericLiterals.IsInteger(text, out kind); }
    internal static bool IsIntegerLiteral(string text) { return NumericLiterals.IsInteger(text); }
    internal static int ParseInteger(string text) { return NumericLiterals.ToInt(text); }
    internal static int CountHexDigits(string text, int index) { return NumericLiterals.GetHexDigitCount(text, index); }
}
