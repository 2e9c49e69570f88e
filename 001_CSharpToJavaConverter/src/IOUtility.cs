/// <summary>
/// The name the helper class record uses for writing a file; it calls the existing one.
/// </summary>
internal static class IOUtility
{
    internal static void WriteStringToFile(string filePath, string text, System.Text.Encoding encoding) { CommonUtility.WriteTextFile(filePath, text, encoding); }
}
