/// <summary>
/// The user's string replacements under their z_a build name (StringReplacements order, z_a640
/// ReplacementList … z_a643 ApplyStandardCodeAndMisplaced); each member calls StringReplacements.
/// </summary>
internal static class z_a639
{
    internal static void z_a642(ref string text, bool usePreConversionOnly) { StringReplacements.ApplyStandard(ref text, usePreConversionOnly); }
    internal static void z_a643(ref string text, ref string misplaced) { StringReplacements.ApplyStandardCodeAndMisplaced(ref text, ref misplaced); }
}
