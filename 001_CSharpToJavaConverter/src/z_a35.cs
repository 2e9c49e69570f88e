/// <summary>
/// The folder of the last saved results under a z_a build name; CommonUtility's save of the same
/// results keeps it as FilePaths.FileDirectory.
/// </summary>
internal static class z_a35
{
    internal static string z_a37 { get { return FilePaths.FileDirectory; } set { FilePaths.FileDirectory = value; } }
}
