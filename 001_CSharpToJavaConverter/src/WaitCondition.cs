/// <summary>
/// A wait condition as AssemblyRepresentation uses it, with the fields its callers read and set.
/// </summary>
internal class WaitCondition
{
	internal bool IsLoadingFinished;

	internal WaitCondition(bool isLoadingFinished)
	{
		IsLoadingFinished = isLoadingFinished;
	}
}
