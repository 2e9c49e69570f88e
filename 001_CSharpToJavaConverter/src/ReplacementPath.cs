/// <summary>
/// A replacement path as ClassNamespaceAssemblyTracker uses it, with the fields its callers read and set.
/// </summary>
internal class ReplacementPath
{
	internal string find;
	internal object ifPreceededByContent;
	internal bool ifSuffixStartsWith;
	internal object maybeForwardCoordinates;
	internal object precedingOffset;
	internal object priorTypeLocationFindFirst;
	internal object priorTypeOffset;
}
