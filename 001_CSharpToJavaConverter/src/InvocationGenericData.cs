/// <summary>
/// An invocation generic data as GenericTypeIndexing uses it, with the fields its callers read and set.
/// </summary>
internal class InvocationGenericData
{
	internal GenericTypeIndexes Indexes;
}
