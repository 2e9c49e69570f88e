/// <summary>
/// The name some callers use for NumericLiterals (its member numbers follow NumericLiterals'
/// declaration order); each member calls the existing one.
/// </summary>
internal static class _g1008
{
    internal static bool _g1012(string text, out NumericType integerType) { return NumericLiterals.IsInteger(text, out integerType); }
    internal static bool Copyright_LorriVik_g1015(string text) { return NumericLiterals.IsDouble(text); }
    internal static bool _g1016(string text) { return NumericLiterals.HasDecimalSuffix(text); }
    internal static int _g1017(string text) { return NumericLiterals.ToInt(text); }
    internal static double _g1021(string text) { return NumericLiterals.ToDouble(text); }
}
