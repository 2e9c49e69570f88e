using System.Collections.Generic;

/// <summary>
/// The search for member references under the names AssemblyInventory uses (z_a464, the z_a build's
/// name of MemberReferenceFinder): a getter call, a field access, and the test that a match is not
/// a reference to the member. Each member calls the existing one.
/// </summary>
internal static class MemberLocator
{
	internal static int FindGetterCall(string line, string memberName, VariableScope scope, int startIndex, bool isStaticMember, string declaringTypeName, bool isVariable, out string qualifier, string ownerTypeName, string currentTypeName, List<List<string>> typeHierarchy, out int matchStart, out int matchEnd, MemberMatchOptions options, bool allowCall, bool onlyAfterAssignment, CodeOrigin codeKind) => z_a464.z_a465(line, memberName, scope, startIndex, isStaticMember, declaringTypeName, isVariable, out qualifier, ownerTypeName, currentTypeName, typeHierarchy, out matchStart, out matchEnd, options, allowCall, onlyAfterAssignment, codeKind);
	internal static int FindFieldAccess(string line, string variableName, VariableScope scope, int startIndex, bool isStaticMember, string declaringTypeName, out string qualifier, string ownerTypeName, string currentTypeName, List<List<string>> typeHierarchy, out int matchStart, out int matchEnd, bool allowCall, bool onlyAfterAssignment, CodeOrigin codeKind) => z_a464.z_a466(line, variableName, scope, startIndex, isStaticMember, declaringTypeName, out qualifier, ownerTypeName, currentTypeName, typeHierarchy, out matchStart, out matchEnd, allowCall, onlyAfterAssignment, codeKind);
	internal static bool IsLocalMember(string line, int position, string name, bool isVariableSearch, bool allowCall, bool onlyAfterAssignment, string ownerTypeName, CodeOrigin codeKind, VariableScope scope, MemberMatchOptions options) => MemberReferenceFinder.IsExcludedMatch(line, position, name, isVariableSearch, allowCall, onlyAfterAssignment, ownerTypeName, codeKind, scope, options);
}
