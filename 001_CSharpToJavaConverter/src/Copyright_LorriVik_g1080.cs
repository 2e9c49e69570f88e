/// <summary>
/// The numeric literal helpers under a _g build name (NumericLiterals order, one number for each
/// name); each member calls NumericLiterals.
/// </summary>
internal static class Copyright_LorriVik_g1080
{
    internal static bool _g1082(string text) { return NumericLiterals.IsNumber(text); }
    internal static bool _g1084(string text) { return NumericLiterals.IsInteger(text); }
    internal static bool _g1087(string text) { return NumericLiterals.IsDouble(text); }
    internal static bool _g1088(string text) { return NumericLiterals.HasDecimalSuffix(text); }
    internal static int _g1089(string text) { return NumericLiterals.ToInt(text); }
    internal static double _g1093(string text) { return NumericLiterals.ToDouble(text); }
}
