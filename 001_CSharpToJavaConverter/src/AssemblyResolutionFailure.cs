/// <summary>
/// A assembly resolution failure as SharedProjectHelper, ConvertProjectOrDirectory use it, with the fields its callers read and set.
/// </summary>
internal class AssemblyResolutionFailure
{
	internal string AssemblyName;
	internal string ProjectName;

	internal AssemblyResolutionFailure()
	{
	}
}
