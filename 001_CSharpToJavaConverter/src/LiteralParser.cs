/// <summary>
/// The name MemberConversions uses for the numeric literal helpers of NumericLiterals; each member
/// calls the existing one.
/// </summary>
internal static class LiteralParser
{
    internal static bool TryGetLiteralKind(string text, out PrimitiveType kind) { return NumericLiterals.IsInteger(text, out kind); }
    internal static int ParseInt(string text) { return NumericLiterals.ToInt(text); }
}
