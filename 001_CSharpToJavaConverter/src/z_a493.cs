using System.Collections.Generic;

/// <summary>
/// The member replacements under their z_a build name, as TypeInfo calls them; each member calls
/// CSharpToJavaContext. That build looked a class up by its name alone and had no line list.
/// </summary>
internal static class z_a493
{
    internal static List<ReplacementItem> z_a500(string fullClassName) { return CSharpToJavaContext.FindMemberReplacements(fullClassName, ""); }
    internal static bool z_a502(ref string line, List<ReplacementItem> replacements, string variableName, ref int start, ref int end) { int lineIndex = -1; return CSharpToJavaContext.Replace(ref line, replacements, variableName, ref start, ref end, null, ref lineIndex, null, null); }
}
