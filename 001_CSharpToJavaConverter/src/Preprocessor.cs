/// <summary>
/// The preprocessing step under the name the engine and TargetLanguage (z_a989.cs) use.
/// </summary>
internal static class Preprocessor
{
	internal static bool StartsWithDirective(string code, string directive) => LineClassifier.ContainsOnlyStatements(code, directive);
}
