/// <summary>
/// A listener signature as Method_AST uses it, with the fields its callers read and set.
/// </summary>
internal class ListenerSignature
{
	internal object TypeParameters;
	internal object LambdaParameters;
	internal string InvokeSuffix;
	internal string ReturnsValue;

	internal ListenerSignature(object typeParameters, object lambdaParameters, string invokeSuffix, string returnsValue)
	{
		TypeParameters = typeParameters;
		LambdaParameters = lambdaParameters;
		InvokeSuffix = invokeSuffix;
		ReturnsValue = returnsValue;
	}
}
