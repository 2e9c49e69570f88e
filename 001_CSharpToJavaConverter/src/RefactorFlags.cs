/// <summary>
/// A refactor flags as MethodInvocationConverter uses it, with the fields its callers read and set.
/// </summary>
internal class RefactorFlags
{
	internal bool HasReturnValue;
	internal bool IsConstructor;
	internal bool IsIndexer;
	internal bool IsProperty;
	internal int MaxParameterCount;
	internal int MinParameterCount;
}
