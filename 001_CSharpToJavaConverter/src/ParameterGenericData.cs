/// <summary>
/// A parameter generic data as GenericTypeIndexing uses it, with the fields its callers read and set.
/// </summary>
internal class ParameterGenericData
{
	internal GenericTypeIndexes Indexes;
	internal string TypeSuffix;
}
