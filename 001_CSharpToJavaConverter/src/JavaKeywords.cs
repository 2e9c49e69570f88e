/// <summary>
/// The Java keyword table under the name TargetLanguage (z_a989.cs) uses for its keyword check.
/// </summary>
internal static class JavaKeywords
{
	internal static bool IsKeyword(string word) => Identifier.IsJavaReservedWord(word);
}
