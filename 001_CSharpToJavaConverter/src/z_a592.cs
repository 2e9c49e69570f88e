using System.Collections.Generic;

/// <summary>
/// The type-name matching under its z_a build name; each member calls QualifiedNameMatcher.
/// </summary>
internal static class z_a592
{
    internal static string z_a140(Stack<string> parts) { return QualifiedNameMatcher.JoinNameStack(parts); }
    internal static bool z_a594(string name, string qualifiedName, string currentNamespace, List<List<string>> importGroups) { return QualifiedNameMatcher.MatchesTypeName(name, qualifiedName, currentNamespace, importGroups); }
}
