/// <summary>
/// The _a build's name of CommonUtility's file reading and writing.
/// </summary>
internal static class _a531
{
	internal static void _a533(string filePath, out string text) => CommonUtility.ReadTextFile(filePath, out text);
	internal static void _a535(string filePath, string text, System.Text.Encoding encoding) => CommonUtility.WriteTextFile(filePath, text, encoding);
}
