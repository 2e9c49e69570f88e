/*
 * Maps the names some callers use onto ParsingHelper and a few other helpers; most members just
 * return the target's result. Several names share one target, so a change there affects all of
 * them.
 */
using System.Collections.Generic;

/// <summary>
/// The name some callers use for the expression parsing members of ParsingHelper; each member calls the existing one.
/// </summary>
internal static class ExpressionHelper
{
    /// <summary>
    /// GetPrecedingOperand, GetQualifier and PrecedingQualifier all call GetOperandBefore with the
    /// same arguments and give the same result.
    /// </summary>
    internal static string GetPrecedingOperand(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index, level); }
    internal static string GetQualifier(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index, level); }
    internal static string PrecedingQualifier(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index, level); }
    /// <summary>
    /// Uses the GetOperandBefore overload without a precedence level.
    /// </summary>
    internal static string GetExpressionBeforeIndex(string text, int index) { return CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index); }
    /// <summary>
    /// GetFollowingExpression and GetSourceAfterIndex below both call the overload without a level
    /// instead.
    /// </summary>
    internal static string GetFollowingOperand(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index, level); }
    internal static string GetFollowingExpression(string text, int index) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index); }
    internal static string GetSourceAfterIndex(string text, int index) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index); }
    internal static bool NeedsParentheses(string text) { return CSharpToJavaConverter.ParsingHelper.MightBeExpression(text); }
    /// <summary>
    /// IsParenthesized and IsEnclosedInParentheses are the same check.
    /// </summary>
    internal static bool IsParenthesized(string text) { return CSharpToJavaConverter.ParsingHelper.IsParenthesizedExpression(text); }
    internal static bool IsEnclosedInParentheses(string text) { return CSharpToJavaConverter.ParsingHelper.IsParenthesizedExpression(text); }
    /// <summary>
    /// Returns the index the parser finds and hands back the generic arguments it read through
    /// genericArguments.
    /// </summary>
    internal static int IndexOfArguments(string text, int keywordIndex, string keyword, out string genericArguments) { return CSharpToJavaConverter.ParsingHelper.FindOpeningParenthesisAfterKeyword(text, keywordIndex, keyword, out genericArguments); }
    internal static bool TryConvertCompoundAssignment(ref string line, string target, string operatorText, int index) { return CSharpToJavaConverter.ParsingHelper.ExpandCompoundAssignment(ref line, target, operatorText, index); }
    internal static void SplitTrailingComment(ref string line, out string comment) { CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment); }
    internal static string GetObjectInstance(string code, int index) { return StringFunctions.GetPrecedingExpression(code, index, false); }
    internal static bool IsSimpleExpression(string text) { return CSharpToVBConverter.TypeParsing.IsQualifiedIdentifier(text); }
    /// <summary>
    /// The text is stripped in the method's own copy of the reference and that is returned; the
    /// caller's variable keeps the original string.
    /// </summary>
    internal static string RemoveOuterParentheses(string text) { ExpressionTypes.StripOuterParentheses(ref text); return text; }
    /// <summary>
    /// Passes the index before the body, e.g. bodyIndex 5 gives 4; bodyIndex 0 gives -1.
    /// </summary>
    internal static void AdjustBlockStart(List<string> lines, int bodyIndex) { BlockHelper.AddMissingBraces(lines, bodyIndex - 1); }
}
