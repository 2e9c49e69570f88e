/// <summary>
/// The name MemberConversions uses for reading the operand after an operator (ParsingHelper); each
/// member calls the existing one.
/// </summary>
internal static class ExpressionScanner
{
    internal static string GetFollowingExpression(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index, level); }
}
