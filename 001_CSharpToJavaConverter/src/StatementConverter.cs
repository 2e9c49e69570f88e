using System.Collections.Generic;
using System.Text;

/// <summary>
/// The name the main pass uses for the statement steps of StatementConversionHelper; each member
/// calls the member of the same place and shape there.
/// </summary>
internal static class StatementConverter
{
    internal static void ConvertMultiLineStatement(ref string line, List<string> lines, int lineIndex, ref string trailingComment) { StatementConversionHelper.JoinAutoPropertyLines(ref line, lines, lineIndex, ref trailingComment); }
    internal static void ConvertStatementExpression(ref string line, StringBuilder output, List<string> lines, int lineIndex, _g1852 blockContext) { StatementConversionHelper.ConvertOutVariableDeclarations(ref line, output, lines, lineIndex, blockContext); }
    internal static void ConvertBody(ref string line, List<string> lines, ref int lineIndex) { StatementConversionHelper.ConvertObjectInitializer(ref line, lines, ref lineIndex); }
    internal static void ConvertTypeChecks(ref string line, out bool hasUnchecked) { StatementConversionHelper.RemoveCheckedExpressions(ref line, out hasUnchecked); }
    internal static void ConvertCaseLabel(ref string line) { StatementConversionHelper.HandleCasePatterns(ref line); }
    internal static bool ConvertDoWhileEnd(ref string line, List<string> lines, int lineIndex, ref int insertIndex, bool skip) { return StatementConversionHelper.SplitChainedAssignment(ref line, lines, lineIndex, ref insertIndex, skip); }
    internal static void ConvertConditionalAccess(ref string line, out bool unresolved) { StatementConversionHelper.ResolveNamedArguments(ref line, out unresolved); }
}
