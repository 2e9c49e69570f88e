/// <summary>
/// Text shared by the licence agreement, the about box and the helper classes the converter
/// writes, e.g. "Copyright © 2007 - 2026 ..." as in the Java sample output.
/// </summary>
internal static class EUAText
{
    internal const string CopyrightYearRange = "2007 - 2026";
}
