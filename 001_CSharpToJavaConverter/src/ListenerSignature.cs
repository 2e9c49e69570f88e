/// <summary>
/// A listener signature as Method_AST uses it, with the fields its callers read and set.
/// </summary>
internal class ListenerSignature
{
	internal string TypeParameters;
	internal string LambdaParameters;
	internal string InvokeSuffix;
	internal bool ReturnsValue;

	internal ListenerSignature(string typeParameters, string lambdaParameters, string invokeSuffix, bool returnsValue)
	{
		TypeParameters = typeParameters;
		LambdaParameters = lambdaParameters;
		InvokeSuffix = invokeSuffix;
		ReturnsValue = returnsValue;
	}
}
