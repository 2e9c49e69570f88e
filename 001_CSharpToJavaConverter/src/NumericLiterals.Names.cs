/// <summary>
/// The names ExpressionTypes uses for members of NumericLiterals; each member calls the existing
/// one. A real literal is one written in exponent form or with a real-type suffix.
/// </summary>
internal static partial class NumericLiterals
{
    internal static bool TryGetSuffixType(string text, out NumericType type) { return IsInteger(text, out type); }
    internal static bool IsNumericLiteral(string text, out NumericType suffixType) { return IsNumber(text, out suffixType); }
    internal static bool IsRealLiteral(string text) { NumericType suffixType; return IsExponentNumber(text) || (IsNumber(text, out suffixType) && (suffixType == NumericType.Double || suffixType == NumericType.Float || suffixType == NumericType.Decimal)); }
    internal static double DoubleValue(string text) { return ToDouble(text); }
    internal static ulong ULongValue(string text) { return ToULong(text); }
    internal static long LongValue(string text) { return ToLong(text); }
    internal static int IntValue(string text) { return ToInt(text); }
}
