/// <summary>
/// The preprocessing step under the name the engine (ConvertCSharpToJava.cs) and TargetLanguage
/// (z_a989.cs) use. Process is the cleanup pass of CSharpCodeCleanup; the ASP and cleanup delegates
/// of that version are not passed here, as in its own callers, and the file name is not used by it.
/// </summary>
internal static class Preprocessor
{
	internal static string Process(string code, out int lineCount, bool checkLimits, bool isAspFile, bool skipLimits, string fileName) => MelneTor.CSharpCodeCleanup.StabilizeCode(code, out lineCount, checkLimits, isAspFile, skipLimits, null, null, null, null);
	internal static bool StartsWithDirective(string code, string directive) => LineClassifier.ContainsOnlyStatements(code, directive);
}
