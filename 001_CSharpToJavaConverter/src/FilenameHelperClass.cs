/// <summary>
/// The name SystemReferencer uses for the file helpers of CommonUtility; each member calls the
/// existing one.
/// </summary>
internal static class FilenameHelperClass
{
    internal static void ReadFromFile(string path, out string text) { CommonUtility.ReadTextFile(path, out text); }
    internal static string getProjectDirectory(string folder, string relativePath) { return CommonUtility.CalculatePath(folder, relativePath); }
    internal static void CopyDirectory(string sourceFolder, string targetFolder) { CommonUtility.CopyDirectory(sourceFolder, targetFolder); }
    internal static void WriteToFile(string sourceFile, string targetFile) { CommonUtility.CopyFile(sourceFile, targetFile); }
}
