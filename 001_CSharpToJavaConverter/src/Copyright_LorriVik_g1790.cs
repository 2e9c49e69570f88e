/// <summary>
/// The name some callers use for the options of Settings (frmMiscOptions.cs; its member numbers
/// follow Settings' declaration order); each member reads the existing one.
/// </summary>
internal static class Copyright_LorriVik_g1790
{
    internal static bool _g1794 { get { return Settings.JavaLambdas; } }
    internal static bool Copyright_LorriVik_g1795 { get { return Settings.SyntaxOnlyConversion; } }
    internal static bool _g1796 { get { return Settings.SyntaxOnlyConvertObject; } }
    internal static bool _g1797 { get { return Settings.SyntaxOnlyConvertString; } }
}
