/// <summary>
/// A is false positive method invocation delegate as MethodInvocationConverter uses it, with the fields its callers read and set.
/// </summary>
internal class IsFalsePositiveMethodInvocationDelegate
{
	internal bool IsFalsePositiveMethodInvocation;

	internal IsFalsePositiveMethodInvocationDelegate(bool isFalsePositiveMethodInvocation)
	{
		IsFalsePositiveMethodInvocation = isFalsePositiveMethodInvocation;
	}
}
