using System.Text;

/// <summary>
/// The name JavaHelperFunctions uses for writing the converted files (CommonUtility); each member
/// calls the existing one.
/// </summary>
internal static class CodeFileWriter
{
    internal static void WriteToFile(string filePath, string text, Encoding encoding) { CommonUtility.WriteTextFile(filePath, text, encoding); }
    internal static void AppendToFile(string filePath, string text, Encoding encoding) { CommonUtility.AppendTextToFile(filePath, text, encoding); }
}
