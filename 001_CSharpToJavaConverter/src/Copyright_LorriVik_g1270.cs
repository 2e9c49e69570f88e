/// <summary>
/// The parsing helpers under a _g build name (ParsingHelper order, its private methods not
/// counted: Copyright_LorriVik_g1275 FindOpeningParenthesisAfterKeyword … _g1288
/// GetLastNameSegment, _g1289 StartsWithAssignment, _g1290 FindCommentStart … _g1303
/// GetOperandBefore, _g1304 GetOperandAfter … _g1310 MightBeExpression); each member calls
/// ParsingHelper.
/// </summary>
internal static class Copyright_LorriVik_g1270
{
	internal static int Copyright_LorriVik_g1275(string text, int keywordIndex, string keyword, out string genericArguments) => CSharpToJavaConverter.ParsingHelper.FindOpeningParenthesisAfterKeyword(text, keywordIndex, keyword, out genericArguments);
	internal static string _g1288(string name) => CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(name);
	internal static bool _g1289(string line) => CSharpToJavaConverter.ParsingHelper.StartsWithAssignment(line);
	internal static int ElvaLin_g1290(string line) => CSharpToJavaConverter.ParsingHelper.FindCommentStart(line);
	internal static string _g1303(string text, int index, OperatorPrecedence level) => CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index, level);
	internal static string _g1304(string text, int index, OperatorPrecedence level) => CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index, level);
	internal static bool ElvaLin_g1310(string text) => CSharpToJavaConverter.ParsingHelper.MightBeExpression(text);
}
