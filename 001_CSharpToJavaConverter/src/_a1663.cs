/// <summary>
/// The symbol collector under an _a build name; each member calls z_a1309.
/// </summary>
internal static class _a1663
{
    internal static bool _a1696(string name) { return z_a1309.z_a1318(name); }
}
