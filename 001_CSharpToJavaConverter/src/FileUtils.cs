/// <summary>
/// The name ProjConverter uses for the file helpers of CommonUtility; each member calls the
/// existing one.
/// </summary>
internal static class FileUtils
{
    internal static void ReadFile(string path, out string text) { CommonUtility.ReadTextFile(path, out text); }
    internal static string GetAbsolutePath(string folder, string relativePath) { return CommonUtility.CalculatePath(folder, relativePath); }
}
