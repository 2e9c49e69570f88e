using System.Collections.Generic;

/// <summary>
/// The name the type and member replacement editors use for the member replacement rules of
/// CSharpToJavaContext; each member calls the existing one.
/// </summary>
internal static class MemberReplacementSettings
{
    internal static Dictionary<string, List<ReplacementItem>> MemberReplacements => CSharpToJavaContext.MemberReplacementsCopy;
    internal static void SaveMemberReplacements(Dictionary<string, List<ReplacementItem>> memberReplacements) { CSharpToJavaContext.SetMemberReplacementsList(memberReplacements); }
}
