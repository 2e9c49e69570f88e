using System.Text;

/// <summary>
/// The _g build's name of CommonUtility (ProjectConverter: reading and writing the files of a
/// conversion, the target folder check); each member calls the existing one.
/// </summary>
internal static class _g618
{
	internal static void Copyright_LorriVik_g620(string filePath, out string text) => CommonUtility.ReadTextFile(filePath, out text);
	internal static void Copyright_LorriVik_g620(string filePath, out string text, out Encoding encoding) => CommonUtility.ReadTextFile(filePath, out text, out encoding);
	internal static void _g621(string filePath, string text, Encoding encoding) => CommonUtility.WriteTextFile(filePath, text, encoding);
	internal static void _g627(string directoryPath) => CommonUtility.RemoveEmptyDirectoryTree(directoryPath);
	internal static void _g628(string savePath, string convertedText) => CommonUtility.SaveResultsHelper(savePath, convertedText);
	internal static bool Copyright_LorriVik_g635(string outputFolderName, string sourceFolderName) => CommonUtility.ValidateOutputTargetFolder(outputFolderName, sourceFolderName);
}
