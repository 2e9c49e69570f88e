/// <summary>
/// The symbol look-ups the rule matcher (CodeRuleMatcher) calls under this name; each member calls
/// the existing one. As in the matcher's other version (MemberReferenceFinder), which calls them
/// through TargetLanguage's delegates, the "method" test is whether the name is a local variable,
/// the "property" one whether it is a variable of the current class (isStatic is set), and a known
/// type is one the type scans recorded. The locals are the ones the live driver registers, in
/// Method_AST (through LocalVariableTracker), so a parameter or local hides a property of its name.
/// </summary>
internal static class KnownMembers
{
	internal static bool IsKnownMethod(string name) => LocalVariableTracker.IsLocalVariable(name);
	internal static bool IsKnownProperty(string name, out bool isStatic) => SymbolTable.IsCurrentClassVariable(name, out isStatic);
	internal static bool IsKnownType(string name) => CodeDetails.IsKnownType(name);
}
