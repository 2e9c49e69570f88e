/*
 * Forwards each static member straight to a method of CSharpToJavaConverter.ParsingHelper, passing
 * every argument through unchanged and returning its result, so each name here behaves exactly
 * like the ParsingHelper method it calls. No member holds state of its own. Ref and out arguments
 * reach the caller exactly as ParsingHelper leaves them.
 */
using System.Collections.Generic;

/// <summary>
/// The line and expression parsing helpers under a _g build name (ParsingHelper order); each member calls ParsingHelper.
/// </summary>
internal static class _g1248
{
    /// <summary>
    /// The int result comes from ParsingHelper unchanged. genericArguments is an out parameter, so
    /// the callee assigns it before this returns.
    /// </summary>
    internal static int _g1254(string text, int keywordIndex, string keyword, out string genericArguments) { return CSharpToJavaConverter.ParsingHelper.FindOpeningParenthesisAfterKeyword(text, keywordIndex, keyword, out genericArguments); }
    /// <summary>
    /// This member and the next both forward to SplitTypeName with the same arguments. The three
    /// out values (base name, type arguments, array suffix) are therefore identical whichever name
    /// a caller uses.
    /// </summary>
    internal static void Copyright_LorriVik_g1255(string typeName, out string baseName, out string typeArguments, out string arraySuffix) { CSharpToJavaConverter.ParsingHelper.SplitTypeName(typeName, out baseName, out typeArguments, out arraySuffix); }
    internal static void ElvaLin_g1255(string typeName, out string baseName, out string typeArguments, out string arraySuffix) { CSharpToJavaConverter.ParsingHelper.SplitTypeName(typeName, out baseName, out typeArguments, out arraySuffix); }
    /// <summary>
    /// line is passed by ref, so after the call the caller's variable holds whatever text
    /// ParsingHelper leaves in it.
    /// </summary>
    internal static void _g1264(ref string line, string name) { CSharpToJavaConverter.ParsingHelper.AddSpacesAroundAssignment(ref line, name); }
    internal static string _g1267(string name) { return CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(name); }
    /// <summary>
    /// SplitTrailingComment writes both line (ref) and comment (out). The caller sees the updated
    /// line together with the comment the callee assigned.
    /// </summary>
    internal static void ElvaLin_g1270(ref string line, out string comment) { CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment); }
    internal static int _g1276(List<string> lines, int startIndex) { return CSharpToJavaConverter.ParsingHelper.GetNextCodeLine(lines, startIndex); }
    internal static bool _g1281(string text) { return CSharpToJavaConverter.ParsingHelper.ContainsSymbols(text); }
    /// <summary>
    /// The operand searches before and after index both pass the caller's OperatorPrecedence level
    /// on unchanged, so ParsingHelper alone decides how precedence is handled.
    /// </summary>
    internal static string _g1283(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index, level); }
    internal static string _g1284(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index, level); }
    internal static bool Copyright_LorriVik_g1290(string text) { return CSharpToJavaConverter.ParsingHelper.MightBeExpression(text); }
    /// <summary>
    /// Returns a ControlBlockType, the same type the two insertion members below take as their
    /// blockType argument.
    /// </summary>
    internal static ControlBlockType _g1296(string line, ConversionState state) { return CSharpToJavaConverter.ParsingHelper.GetParentBlockType(line, state); }
    /// <summary>
    /// output and lines are reference types, so any changes ParsingHelper makes to them are visible
    /// to the caller. inserted is ref and carries the callee's flag back.
    /// </summary>
    internal static void _g1297(ref string line, ControlBlockType blockType, System.Text.StringBuilder output, string declaration, List<string> lines, int lineIndex, ref bool inserted, string assignment) { CSharpToJavaConverter.ParsingHelper.InsertBeforeStatement(ref line, blockType, output, declaration, lines, lineIndex, ref inserted, assignment); }
    /// <summary>
    /// Unlike the member above, this one takes no StringBuilder. appended is ref, so its value on
    /// return is whatever InsertAfterStatement left in it.
    /// </summary>
    internal static void _g1298(ref string line, ControlBlockType blockType, List<string> lines, int lineIndex, string statement, string assignmentType, ref bool appended) { CSharpToJavaConverter.ParsingHelper.InsertAfterStatement(ref line, blockType, lines, lineIndex, statement, assignmentType, ref appended); }
}
