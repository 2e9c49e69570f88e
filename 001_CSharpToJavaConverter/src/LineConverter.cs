/// <summary>
/// The name HelperMethods uses for the main pass, which converts a generated line as a nested
/// conversion; each member calls the existing one.
/// </summary>
internal static class LineConverter
{
    internal static string ConvertLine(string sourceCode, bool isNested, bool trackIndent, CSToJavaClassInfo parentState, bool startInMethodBody, string fileName) { return ConvertCSharpToJava.MainPass(sourceCode, isNested, trackIndent, parentState, startInMethodBody, fileName); }
}
