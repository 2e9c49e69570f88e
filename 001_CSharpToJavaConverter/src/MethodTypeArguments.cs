/// <summary>
/// The type arguments written in a method's text, as GenericTypeIndexing reads them: in a
/// declaration they stand before its parameter list, as CSharpTests.GetMethodTypeParameters finds
/// them; in an invocation before its first '(', as in "Method&lt;int&gt;(x)". "" when there is none.
/// </summary>
internal static class MethodTypeArguments
{
	internal static string GetArgument(string methodText, int index) => JavaConverter.GenericTypeIndexing.GetTypeArgument(CSharpTests.GetMethodTypeParameters(methodText), index);

	internal static string GetInvocationArgument(string invocation, int index)
	{
		int parenIndex = CharTests.IndexOfChar(invocation, '(');
		if (parenIndex > 0 && TextUtil.LastNonSpaceCharAt(invocation, parenIndex - 1) == '>')
		{
			int angleEnd = StringFunctions.LastIndexOfChar(invocation, '>', parenIndex - 1);
			int angleStart = BracketUtil.FindOpeningBracket(invocation, angleEnd, BracketType.Angle);
			if (angleStart > -1)
				return JavaConverter.GenericTypeIndexing.GetTypeArgument(invocation.Substring(angleStart, 1 + angleEnd - angleStart), index);
		}
		return "";
	}
}
