/// <summary>
/// The settings of the project being converted that the Java target reads: the root namespace the
/// project file names. It is empty for a snippet, a single file, a folder, or a project file without
/// one, and for an MSBuild project, whose RootNamespace element no built reader reads (only the old
/// format's RootNamespace = "Name" is read).
/// </summary>
internal static class ProjectSettings
{
	internal static string RootNamespace = "";
}
