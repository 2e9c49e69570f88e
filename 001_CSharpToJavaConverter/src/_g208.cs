using System.Collections.Generic;
using System.Text;

/// <summary>
/// The preprocessing step under a _g build name (Program.cs): _g211 the cleanup pass, _g218 the
/// collection of types for empty constructors; each member calls CSharpCodeCleanup.
/// </summary>
internal static class _g208
{
	internal static string _g211(string code, out int lineCount, bool checkLimits, bool isAspFile, bool skipLimits, string fileName) => Preprocessor.Process(code, out lineCount, checkLimits, isAspFile, skipLimits, fileName);
	internal static void _g218(string code, string filePath, Dictionary<string, EmptyConstructorInfo> types, Encoding encoding, out bool typesFound, out bool fileDeleted) => MelneTor.CSharpCodeCleanup.ExtractTypes(code, filePath, types, encoding, out typesFound, out fileDeleted);
}
