using System.Text;

/// <summary>
/// The name TargetSnippets uses for writing the converted files (CommonUtility); each member calls
/// the existing one.
/// </summary>
internal static class OutputFiles
{
    internal static void Write(string filePath, string text, Encoding encoding) { CommonUtility.WriteTextFile(filePath, text, encoding); }
    internal static void Append(string filePath, string text, Encoding encoding) { CommonUtility.AppendTextToFile(filePath, text, encoding); }
}
