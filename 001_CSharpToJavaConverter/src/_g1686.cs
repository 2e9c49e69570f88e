/// <summary>
/// The name some callers use for the options of Settings (frmMiscOptions.cs); each member reads
/// the existing one.
/// </summary>
internal static class _g1686
{
    internal static bool _g1687 { get { return Settings.ConvertEvents; } }
    internal static bool Copyright_LorriVik_g1690 { get { return Settings.SyntaxOnlyConversion; } }
    internal static bool CopyrightDorbevoSoftware_Solutions_g1690 { get { return Settings.SyntaxOnlyConversion; } }
    internal static bool _g1691 { get { return Settings.SyntaxOnlyConvertObject; } }
    internal static bool _g1692 { get { return Settings.SyntaxOnlyConvertString; } }
}
