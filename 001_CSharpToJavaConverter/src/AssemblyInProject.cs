/// <summary>
/// An assembly in project as FormUtil uses it, with the fields its callers read and set.
/// </summary>
internal class AssemblyInProject
{
	internal string AssemblyName;
	internal bool IsComReference;
	internal string ProjectName;

	internal AssemblyInProject()
	{
	}
}
