/// <summary>
/// A _g build's name of ConvertCSharpToJava, for the passes the project conversion runs on each
/// file (Program.cs); each member calls the existing one.
/// </summary>
internal static class _g1843
{
	internal static string _g1847(string sourceCode, bool isNested, bool trackIndent, CSToJavaClassInfo parentState, bool startInMethodBody, string fileName) => ConvertCSharpToJava.MainPass(sourceCode, isNested, trackIndent, parentState, startInMethodBody, fileName);
	internal static string _g1848(string sourceCode, string fileName) => ConvertCSharpToJava.FinalPass(sourceCode, fileName);
	internal static string _g1849(string sourceCode, string fileName) => ConvertCSharpToJava.FormattingPass(sourceCode, fileName);
}
