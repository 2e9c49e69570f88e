/// <summary>
/// The numeric literal helpers under a _g build name (NumericLiterals order); each member calls the fullest copy.
/// </summary>
internal static class _g1068
{
    internal static bool Copyright_LorriVik_g1070(string text) { return NumericLiterals.IsNumber(text); }
    internal static int Copyright_LorriVik_g1105(string text) { return StringFunctions.GetHexLiteralLength(text); }
    internal static string Copyright_LorriVik_g1110(string text) { return StringFunctions.GetLeadingNumber(text); }
    internal static string _g1111(string text) { return StringFunctions.GetTrailingNumber(text); }
}
