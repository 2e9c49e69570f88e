/// <summary>
/// A record of LineClassifier, with the fields its callers read and set.
/// </summary>
internal class _a1408
{
	internal object _a1409;
}
