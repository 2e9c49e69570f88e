using System.Collections.Generic;

/// <summary>
/// The C# statement tests under a _g build name (CSharpTests order); each member calls CSharpTests.
/// </summary>
internal static class _g171
{
    internal static bool _g187(string text) { return CSharpTests.IsIndexerDeclaration(text); }
    internal static bool _g189(string text) { return CSharpTests.IsOperatorDeclaration(text); }
    internal static string Copyright_LorriVik_g190(string statement) { return CSharpTests.GetAccessModifier(statement); }
    internal static string ElvaLin_g190(string statement) { return CSharpTests.GetAccessModifier(statement); }
    internal static int _g204(string text) { return CSharpTests.FindParameterListStart(text); }
    internal static void _g207(List<string> lines, int lineIndex, out bool hasGet, out bool hasSet, out int getLine, out int setLine) { CSharpTests.FindAccessors(lines, lineIndex, out hasGet, out hasSet, out getLine, out setLine); }
    internal static string _g209(string statement) { return CSharpTests.GetDeclaredType(statement); }
    internal static void Copyright_LorriVik_g210(string declaration, out bool isReadOnly, out bool isWriteOnly) { CSharpTests.GetAutoPropertyAccess(declaration, out isReadOnly, out isWriteOnly); }
    internal static string _g212(string statement) { return CSharpTests.GetMemberName(statement, false); }

    /// <summary>
    /// The member name, and for an explicit interface implementation such as "IFoo.Bar" the
    /// interface name, with the name itself unqualified.
    /// </summary>
    internal static string _g212(string statement, out bool isExplicitImplementation, out string interfaceName)
    {
        string name = CSharpTests.GetMemberName(statement, out isExplicitImplementation, false);
        interfaceName = "";
        int dotIndex = name.LastIndexOf('.');
        if (isExplicitImplementation && dotIndex > -1)
        {
            interfaceName = name.Substring(0, dotIndex);
            name = name.Substring(dotIndex + 1);
        }
        return name;
    }
}
