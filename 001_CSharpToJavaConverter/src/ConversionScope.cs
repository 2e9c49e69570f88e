/// <summary>
/// Clears what the main pass keeps for the file, the type, the method and the line it converts:
/// the locals of Method_AST and the temporary names of ConversionUtilities belong to a method,
/// and so to a type and a file as well; the assignment positions of ExpressionConverter belong to
/// a line.
/// </summary>
internal static class ConversionScope
{
    internal static void ResetAll() { ResetMethod(); ResetLine(); }
    internal static void ResetType() { ResetMethod(); }
    internal static void ResetMethod() { Method_AST.ClearLocalVariables(); ConversionUtilities.ResetTempVariableCounter(); }
    internal static void ResetLine() { ExpressionConverter.ClearDefiniteAssignmentPositionsLists(); }

    // The syntax-only options under the names MemberConversions (_g524._g557.cs) reads them by:
    // the conversion is restricted to syntax, with object or string members still converted.
    internal static bool IsRestricted { get { return Settings.SyntaxOnlyConversion; } }
    internal static bool IncludesEquality { get { return Settings.SyntaxOnlyConvertObject; } }
    internal static bool IncludesStrings { get { return Settings.SyntaxOnlyConvertString; } }
}
