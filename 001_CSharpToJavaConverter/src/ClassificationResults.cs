/// <summary>
/// A classification results as ConvertStatements uses it, with the fields its callers read and set.
/// </summary>
internal class ClassificationResults
{
	internal string Name;
}
