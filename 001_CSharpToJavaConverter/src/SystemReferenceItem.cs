/// <summary>
/// A reference of a project file: an assembly by name or a COM component, which the converter must
/// find before it converts the project.
/// </summary>
internal class SystemReferenceItem
{
	internal string _projectName = "";
	internal string _referenceName = "";
	internal bool _com;

	// Other names the callers use for the fields above.
	internal ref string z_a605 => ref _projectName;
	internal ref string z_a606 => ref _referenceName;
	internal ref bool z_a607 => ref _com;
	internal ref string AssemblyName => ref _referenceName;
	internal ref string ProjectName => ref _projectName;
	internal ref bool IsCom => ref _com;
	internal ref string _g1319 => ref _referenceName;
	internal ref string Copyright_LorriVik_g1320 => ref _projectName;
}
