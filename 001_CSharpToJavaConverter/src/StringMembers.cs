using System.Collections.Generic;

/// <summary>
/// The string members MemberConversion looks for before it hands a member access to
/// ConvertStringMethod: the methods that ConvertStringMethod rewrites when they are called with
/// arguments, and the members that take none (which VB may write without parentheses).
/// </summary>
internal static class StringMembers
{
    internal static readonly List<string> StringMethodNames = new List<string>() { "Contains", "CopyTo", "IndexOfAny", "Insert", "LastIndexOf", "LastIndexOfAny", "PadLeft", "PadRight", "Remove", "Replace", "ToLower", "ToUpper", "Trim", "TrimEnd", "TrimStart" };
    internal static readonly List<string> StringPropertyNames = new List<string>() { "Length", "ToLower", "ToLowerInvariant", "ToString", "ToUpper", "ToUpperInvariant", "Trim", "TrimEnd", "TrimStart" };

    internal static bool IsStringExpression(string expression) { return ExpressionTypes.IsStringExpression(expression); }
}
