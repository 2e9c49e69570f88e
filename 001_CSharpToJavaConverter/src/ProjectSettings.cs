/// <summary>
/// The settings of the project being converted that the Java target reads: the root namespace the
/// project file names. It is empty for a snippet, a single file, a folder, or a project file without
/// one.
/// </summary>
internal static class ProjectSettings
{
	internal static string RootNamespace = "";
}
