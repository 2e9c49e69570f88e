/// <summary>
/// The name some callers use for the file helpers of CommonUtility; each member calls the existing one.
/// </summary>
internal static partial class FileUtil
{
    internal static void WriteTextFile(string filePath, string text, System.Text.Encoding encoding) { CommonUtility.WriteTextFile(filePath, text, encoding); }
}
