using System.Text;

/// <summary>
/// The name TargetSnippets uses for writing the converted files (CommonUtility); each member calls
/// the existing one. SharedProjectHelper names the source file a type came from instead of an
/// encoding: the type's file is then written in the encoding that source file was read in, as the
/// other versions of that writer keep the source file's encoding with each type.
/// </summary>
internal static class OutputFiles
{
    internal static void Write(string filePath, string text, Encoding encoding) { CommonUtility.WriteTextFile(filePath, text, encoding); }
    internal static void Write(string filePath, string text, string sourceFilePath) { string sourceText; Encoding encoding; CommonUtility.ReadTextFile(sourceFilePath, out sourceText, out encoding); CommonUtility.WriteTextFile(filePath, text, encoding); }
    internal static void Append(string filePath, string text, Encoding encoding) { CommonUtility.AppendTextToFile(filePath, text, encoding); }
}
