/// <summary>
/// The name some callers use for the scans' type lookups; each member calls the existing one.
/// </summary>
internal static class _g1179
{
    internal static bool _g1192(string typeName) { return CodeDetails.IsKnownType(typeName); }
}
