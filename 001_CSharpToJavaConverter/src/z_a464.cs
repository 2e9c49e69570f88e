using System.Collections.Generic;

/// <summary>
/// The search for references to a member or variable under its z_a build name; each member calls
/// MemberReferenceFinder. That build passes the declaring type by its full name, so the separate
/// namespace argument is left empty.
/// </summary>
internal static class z_a464
{
    internal static int z_a465(string line, string memberName, VariableScope scope, int startIndex, bool isStaticMember, string declaringTypeName, bool isVariable, out string qualifier, string ownerTypeName, string currentTypeName, List<List<string>> typeHierarchy, out int matchStart, out int matchEnd, MemberMatchOptions options, bool allowCall, bool onlyAfterAssignment, CodeOrigin codeKind) { return MemberReferenceFinder.FindMemberReference(line, memberName, scope, startIndex, isStaticMember, declaringTypeName, "", isVariable, out qualifier, ownerTypeName, currentTypeName, typeHierarchy, out matchStart, out matchEnd, options, allowCall, onlyAfterAssignment, codeKind); }
    internal static int z_a466(string line, string variableName, VariableScope scope, int startIndex, bool isStaticMember, string declaringTypeName, out string qualifier, string ownerTypeName, string currentTypeName, List<List<string>> typeHierarchy, out int matchStart, out int matchEnd, bool allowCall, bool onlyAfterAssignment, CodeOrigin codeKind) { return MemberReferenceFinder.FindVariableReference(line, variableName, scope, startIndex, isStaticMember, declaringTypeName, "", out qualifier, ownerTypeName, currentTypeName, typeHierarchy, out matchStart, out matchEnd, allowCall, onlyAfterAssignment, codeKind); }
}
