/// <summary>
/// A code comparison delegate as z_a989, _a1352 use it, with the fields its callers read and set.
/// </summary>
internal class CodeComparisonDelegate
{
	internal object CodeEquals;

	internal CodeComparisonDelegate(object codeEquals)
	{
		CodeEquals = codeEquals;
	}
}
