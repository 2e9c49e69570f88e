/// <summary>
/// The name some callers use for members of NumericLiterals; each member calls the existing one.
/// </summary>
internal static class LiteralHelper
{
    internal static bool TryGetLiteralType(string text, out LiteralType literalType) { return NumericLiterals.IsInteger(text, out literalType); }
    internal static int GetLiteralIntValue(string text) { return NumericLiterals.ToInt(text); }
}
