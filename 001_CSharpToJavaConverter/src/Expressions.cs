/// <summary>
/// The expression scans the rule matcher (CodeRuleMatcher) calls under this name; each member calls
/// the existing one in ParsingHelper.
/// </summary>
internal static class Expressions
{
	internal static int FindArgumentListStart(string code, int position, string name, out string typeArguments) => CSharpToJavaConverter.ParsingHelper.FindOpeningParenthesisAfterKeyword(code, position, name, out typeArguments);
	internal static string GetPrecedingExpression(string code, int index, ExpressionFlags level) => CSharpToJavaConverter.ParsingHelper.GetOperandBefore(code, index, level);
	internal static string GetFollowingExpression(string code, int index, ExpressionFlags level) => CSharpToJavaConverter.ParsingHelper.GetOperandAfter(code, index, level);
}
