/// <summary>
/// The framework settings under the name SharedProjectHelper uses (as FrameworkTypeHelper reads
/// them through _a17): the 4.0 and 3.5 framework assemblies and the framework directory. Each
/// member reads LicenseState.
/// </summary>
internal static class ProgramOptions
{
	internal static bool VSVersion2010 => LicenseState.IsClr4;
	internal static bool VSVersion2008 => LicenseState.HasFramework35;
	internal static string CSharpAssemblyPath => LicenseState.FrameworkDirectory;
}
