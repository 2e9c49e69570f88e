using System.Collections.Generic;

/// <summary>
/// The name the type and member replacement editors use for the type replacement table of
/// TypeReplacements; each member calls the existing one.
/// </summary>
internal static class TypeReplacementSettings
{
    internal static Dictionary<string, string> TypeReplacements => global::TypeReplacements.Replacements;
    internal static void SaveTypeReplacements(Dictionary<string, string> typeReplacements) { global::TypeReplacements.SetReplacements(typeReplacements); }
}
