/// <summary>
/// A prior type coordinates as ClassNamespaceAssemblyTracker uses it, with the fields its callers read and set.
/// </summary>
internal class PriorTypeCoordinates
{
	internal object PriorTypeLocationFindFirst;
	internal bool Value1;
	internal object PriorTypeOffset;
	internal object IfPreceededByContent;
	internal object PrecedingOffset;
	internal object MaybeForwardCoordinates;
	internal bool Value6;

	internal PriorTypeCoordinates(object priorTypeLocationFindFirst, bool value1, object priorTypeOffset, object ifPreceededByContent, object precedingOffset, object maybeForwardCoordinates, bool value6)
	{
		PriorTypeLocationFindFirst = priorTypeLocationFindFirst;
		Value1 = value1;
		PriorTypeOffset = priorTypeOffset;
		IfPreceededByContent = ifPreceededByContent;
		PrecedingOffset = precedingOffset;
		MaybeForwardCoordinates = maybeForwardCoordinates;
		Value6 = value6;
	}
}
