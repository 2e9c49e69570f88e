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

    // The names TargetSnippets uses for the wrapper-member checks of _g524, the format check of
    // MemberConversion and the declaration step of the main pass.
    internal static bool IsWrapperInstanceMethod(string memberName) { return _g524._g584(memberName); }
    internal static bool IsWrapperStaticMember(string memberName, string typeName) { return _g524.Copyright_LorriVik_g585(memberName, typeName); }
    internal static bool IsNumberFormat(string format) { return MemberConversion.IsNumericFormatSpecifier(format); }
    internal static void ConvertDeclaration(ref string line, bool isField) { DeclarationConverter.ConvertVariableDeclaration(ref line, isField, "", false, false, new List<string>(), -1, 0, false); }
}
