using System.Collections.Generic;

// The tests of a member declaration under the name Method_AST calls them by; each member calls
// the one of the same shape in CSharpTests, the C# statement tests of its build, as the other copy
// of Method_AST (_g2001) calls them through _g171.
partial class MemberDeclaration
{
    internal static bool IsOperatorOverload(string line) { return CSharpTests.IsOperatorDeclaration(line); }
    internal static bool IsIndexer(string line) { return CSharpTests.IsIndexerDeclaration(line); }
    internal static string GetAccessModifier(string line) { return CSharpTests.GetAccessModifier(line); }
    internal static int GetParameterListStart(string declaration) { return CSharpTests.FindParameterListStart(declaration); }
    internal static string GetReturnType(string declaration) { return CSharpTests.GetDeclaredType(declaration); }
    // CSharpTests gives read-only and write-only flags and found accessors; Method_AST takes which
    // accessors there are, and from the scan which are missing (setter first), as MemberTracker does.
    internal static void GetAccessorKinds(string declaration, out bool hasGetter, out bool hasSetter) { bool isReadOnly, isWriteOnly; CSharpTests.GetAutoPropertyAccess(declaration, out isReadOnly, out isWriteOnly); hasGetter = !isWriteOnly; hasSetter = !isReadOnly; }
    internal static void ScanAccessors(List<string> lines, int lineIndex, out bool noSetter, out bool noGetter, out int setterLine, out int getterLine) { bool hasGetter, hasSetter; CSharpTests.FindAccessors(lines, lineIndex, out hasGetter, out hasSetter, out getterLine, out setterLine); noSetter = !hasSetter; noGetter = !hasGetter; }
    internal static string GetMemberName(string line) { return CSharpTests.GetMemberName(line, false); }
    internal static string GetMemberName(string line, out bool isExplicitImplementation, out string interfaceName) { return _g171._g212(line, out isExplicitImplementation, out interfaceName); }
    internal static bool IsInterfaceName(string name, Dictionary<string, List<InterfaceData>> interfaces) { return interfaces.ContainsKey(ExpressionHelpers.RemoveTypeArguments(name)); }
}
