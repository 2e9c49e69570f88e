/// <summary>
/// The folder last used for a code file, so the next file dialog opens there.
/// </summary>
static class FilePaths
{
    internal static string FileDirectory = "";
}
