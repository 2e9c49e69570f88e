/*
 * Passes the replacement editors' requests on to MemberReplacementHandler. The class operations
 * work on the class ListView with both dictionaries: string-keyed lists of ReplacementItem, and
 * the string-to-string type replacements. The member operations take the class list and the member
 * list, and only the member dictionary.
 */
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The name the type and member replacement editors use for the list helpers of
/// MemberReplacementHandler; each member calls the existing one.
/// </summary>
internal static class ReplacementListUI
{
    /// <summary>
    /// Needs only the list view; no dictionary is passed.
    /// </summary>
    internal static void InitializeClassList(ListView classList) { MemberReplacementHandler.RefreshMemberClasses(classList); }
    internal static void AddClass(Form owner, ListView classList, Dictionary<string, List<ReplacementItem>> memberReplacements, Dictionary<string, string> typeReplacements) { MemberReplacementHandler.AddMemberClass(owner, classList, memberReplacements, typeReplacements); }
    /// <summary>
    /// Returns the handler's bool unchanged, whereas AddClass has no result to pass back.
    /// </summary>
    internal static bool EditClass(Form owner, ListView classList, Dictionary<string, List<ReplacementItem>> memberReplacements, Dictionary<string, string> typeReplacements) { return MemberReplacementHandler.ChangeMemberClass(owner, classList, memberReplacements, typeReplacements); }
    internal static bool DeleteClass(Form owner, ListView classList, Dictionary<string, List<ReplacementItem>> memberReplacements, Dictionary<string, string> typeReplacements) { return MemberReplacementHandler.DeleteMemberClass(owner, classList, memberReplacements, typeReplacements); }
    internal static void LoadMembers(ListView classList, ListView memberList, Dictionary<string, List<ReplacementItem>> memberReplacements) { MemberReplacementHandler.RefreshMemberReplacements(classList, memberList, memberReplacements); }
    /// <summary>
    /// No type-replacement dictionary is handed over for member operations, so of the two
    /// dictionaries only memberReplacements reaches the handler.
    /// </summary>
    internal static void AddMember(Form owner, ListView classList, ListView memberList, Dictionary<string, List<ReplacementItem>> memberReplacements) { MemberReplacementHandler.AddReplacement(owner, classList, memberList, memberReplacements); }
    internal static bool EditMember(Form owner, ListView classList, ListView memberList, Dictionary<string, List<ReplacementItem>> memberReplacements) { return MemberReplacementHandler.ChangeReplacement(owner, classList, memberList, memberReplacements); }
    /// <summary>
    /// The only member operation without an owner Form, so no parent window is passed; the bool is
    /// the handler's as returned.
    /// </summary>
    internal static bool DeleteMember(ListView classList, ListView memberList, Dictionary<string, List<ReplacementItem>> memberReplacements) { return MemberReplacementHandler.DeleteReplacement(classList, memberList, memberReplacements); }
}
