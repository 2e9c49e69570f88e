/// <summary>
/// The Java keyword table under the name TargetLanguage (z_a989.cs) uses for its keyword check.
/// </summary>
internal static class JavaKeywords
{
	internal static bool IsKeyword(string word) => Identifier.IsJavaReservedWord(word);

	/// <summary>
	/// True for a keyword that opens a statement and may be followed by a parenthesized
	/// expression, as in "if (x)" or "return (x)"; such a word before '(' names no method.
	/// </summary>
	internal static bool IsStatementKeyword(string word)
	{
		switch (word)
		{
			case "if":
			case "while":
			case "for":
			case "foreach":
			case "switch":
			case "catch":
			case "lock":
			case "synchronized":
			case "using":
			case "return":
			case "throw":
			case "case":
				return true;
			default:
				return false;
		}
	}
}
