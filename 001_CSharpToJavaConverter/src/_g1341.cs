/*
 * Forwards each static member to a method of CSharpToJavaConverter.ParsingHelper and returns its
 * result. Most members pass their arguments through unchanged. Two build an argument themselves:
 * one passes a fixed -1 as the index, and one passes memberIndex minus one. No state is kept, and
 * ref and out arguments come back as ParsingHelper sets them.
 */
using System.Collections.Generic;

/// <summary>
/// The line and expression parsing helpers under a _g build name (ParsingHelper order); each member calls ParsingHelper.
/// </summary>
internal static class _g1341
{
    internal static bool _g1346(string text, int start, int end) { return CSharpToJavaConverter.ParsingHelper.IsEnclosedInGroupingParentheses(text, start, end); }
    /// <summary>
    /// line is ref, so the caller's variable receives the text as SplitMultiDimensionalIndexers
    /// leaves it.
    /// </summary>
    internal static void _g1348(ref string line) { CSharpToJavaConverter.ParsingHelper.SplitMultiDimensionalIndexers(ref line); }
    internal static void _g1351(string typeName, out string baseName, out string typeArguments, out string arraySuffix) { CSharpToJavaConverter.ParsingHelper.SplitTypeName(typeName, out baseName, out typeArguments, out arraySuffix); }
    /// <summary>
    /// The bool from ExpandCompoundAssignment is returned as is. line, being ref, also carries back
    /// any rewrite the callee makes.
    /// </summary>
    internal static bool _g1354(ref string line, string target, string operatorText, int index) { return CSharpToJavaConverter.ParsingHelper.ExpandCompoundAssignment(ref line, target, operatorText, index); }
    internal static void Copyright_LorriVik_g1360(ref string line, string name) { CSharpToJavaConverter.ParsingHelper.AddSpacesAroundAssignment(ref line, name); }
    internal static string _g1363(string name) { return CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(name); }
    internal static void _g1366(ref string line, out string comment) { CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment); }
    internal static int _g1369(List<string> lines, int startIndex) { return CSharpToJavaConverter.ParsingHelper.GetNextCodeLine(lines, startIndex); }
    internal static string _g1379(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index, level); }
    /// <summary>
    /// This member and the next forward identically to GetOperandAfter with the caller's level, so
    /// they return the same string for the same input.
    /// </summary>
    internal static string _g1380(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index, level); }
    internal static string Copyright_LorriVik_g1380(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index, level); }
    /// <summary>
    /// Only text comes from the caller. The index is fixed at -1 and no precedence level is passed,
    /// so the GetOperandAfter form without a level is the one called.
    /// </summary>
    internal static string ElvaLin_g1380(string text) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, -1); }
    /// <summary>
    /// isMemberPointer is an out value assigned by IsVariableDeclaration, returned alongside its
    /// bool result.
    /// </summary>
    internal static bool _g1383(string line, out bool isMemberPointer) { return CSharpToJavaConverter.ParsingHelper.IsVariableDeclaration(line, out isMemberPointer); }
    internal static bool _g1385(string expression) { return CSharpToJavaConverter.ParsingHelper.IsCollectionModifyingCall(expression); }
    internal static string _g1386(string text) { return CSharpToJavaConverter.ParsingHelper.SquareToRoundBrackets(text); }
    internal static ControlBlockType _g1393(string line, ConversionState state) { return CSharpToJavaConverter.ParsingHelper.GetParentBlockType(line, state); }
    internal static void _g1394(ref string line, ControlBlockType blockType, System.Text.StringBuilder output, string declaration, List<string> lines, int lineIndex, ref bool inserted, string assignment) { CSharpToJavaConverter.ParsingHelper.InsertBeforeStatement(ref line, blockType, output, declaration, lines, lineIndex, ref inserted, assignment); }
    internal static void ElvaLin_g1395(ref string line, ControlBlockType blockType, List<string> lines, int lineIndex, string statement, string assignmentType, ref bool appended) { CSharpToJavaConverter.ParsingHelper.InsertAfterStatement(ref line, blockType, lines, lineIndex, statement, assignmentType, ref appended); }
    /// <summary>
    /// Steps one position back before calling: memberIndex 5 becomes index 4, and memberIndex 0
    /// becomes -1, which is passed on as is. No precedence level is passed here.
    /// </summary>
    internal static string _g1398(string text, int memberIndex) { return CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, memberIndex - 1); }
}
