/*
 * Gives ParsingHelper's type-name splitting, comment handling, line navigation and operand helpers
 * extra names. Each member forwards its arguments unchanged and returns the callee's result. Ref
 * and out parameters pass straight through, so the callee writes the caller's own variables. Only
 * _g1528 leaves ParsingHelper, going to GenericTypeIndexing in the JavaConverter namespace. The
 * System.Collections.Generic import serves the List<string> line lists taken by _g1507 to _g1512.
 */
using System.Collections.Generic;

/// <summary>
/// The line and type parsing helpers under a _g build name (ParsingHelper order); each member calls ParsingHelper,
/// except _g1528, the count of type arguments, which GenericTypeIndexing holds.
/// </summary>
internal static class _g1477
{
    internal static void ElvaLin_g1485(string typeName, out string baseName, out string typeArguments, out string arraySuffix) { CSharpToJavaConverter.ParsingHelper.SplitTypeName(typeName, out baseName, out typeArguments, out arraySuffix); }
    internal static void Copyright_LorriVik_g1485(string typeName, out string baseName, out string typeArguments, out string arraySuffix) { CSharpToJavaConverter.ParsingHelper.SplitTypeName(typeName, out baseName, out typeArguments, out arraySuffix); }
    internal static void _g1486(string typeName, out string baseName, out string typeArguments, out string arraySuffix) { CSharpToJavaConverter.ParsingHelper.SplitVbTypeName(typeName, out baseName, out typeArguments, out arraySuffix); }
    internal static string Copyright_LorriVik_g1495(string line) { return CSharpToJavaConverter.ParsingHelper.ToComment(line); }
    internal static string ElvaLin_g1495(string line) { return CSharpToJavaConverter.ParsingHelper.ToComment(line); }
    internal static string _g1501(string name) { return CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(name); }
    /// <summary>
    /// The line is passed by ref, so after the call the caller's variable holds what
    /// SplitTrailingComment left in it, and comment holds the part split off.
    /// </summary>
    internal static void Copyright_LorriVik_g1505(ref string line, out string comment) { CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment); }
    internal static bool _g1507(List<string> lines, int startIndex, out int elseIndex, out int elifIndex) { return CSharpToJavaConverter.ParsingHelper.HasAlternativeDirective(lines, startIndex, out elseIndex, out elifIndex); }
    internal static int _g1509(List<string> lines, int startIndex) { return CSharpToJavaConverter.ParsingHelper.GetNextCodeLine(lines, startIndex); }
    /// <summary>
    /// Differs from _g1509 by the skipAlternativeBranches flag and by calling GetNextStatementLine
    /// instead of GetNextCodeLine.
    /// </summary>
    internal static int _g1511(List<string> lines, int startIndex, bool skipAlternativeBranches) { return CSharpToJavaConverter.ParsingHelper.GetNextStatementLine(lines, startIndex, skipAlternativeBranches); }
    internal static int _g1512(List<string> lines, int startIndex) { return CSharpToJavaConverter.ParsingHelper.GetPreviousCodeLine(lines, startIndex); }
    /// <summary>
    /// The line and all four indexes pass straight through. The line and the first two indexes go
    /// by ref, so the caller's line and start positions may come back changed.
    /// </summary>
    internal static bool _g1514(ref string line, ref int operandStart, ref int openIndex, out int wrappedStart, out int wrappedEnd) { return CSharpToJavaConverter.ParsingHelper.WrapOperandForMemberAccess(ref line, ref operandStart, ref openIndex, out wrappedStart, out wrappedEnd); }
    internal static string _g1518(string line) { return CSharpToJavaConverter.ParsingHelper.RemoveDirectiveWhitespace(line); }
    internal static string _g1519(string text, int index) { return CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index); }
    internal static string Copyright_LorriVik_g1520(string text, int index) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index); }
    internal static string ElvaLin_g1520(string text, int index) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index); }
    internal static int _g1528(string typeArguments) { return JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments); }
}
