/// <summary>
/// The block helper of another _g build that _g462 uses; each member calls the existing one in _g336.
/// </summary>
internal static class Copyright_LorriVik_g265
{
    internal static int Copyright_LorriVik_g275(System.Collections.Generic.List<string> lines, int startLine) { return _g336.Copyright_LorriVik_g350(lines, startLine); }
}
