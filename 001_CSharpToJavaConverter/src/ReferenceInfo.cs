/// <summary>
/// A reference info as ProjConverter uses it, with the fields its callers read and set.
/// </summary>
internal class ReferenceInfo
{
	internal string AssemblyName;
	internal bool IsCom;
	internal string ProjectName;

	internal ReferenceInfo()
	{
	}
}
