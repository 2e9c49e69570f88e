/// <summary>
/// The word tests beside the target language's keyword check under a _g build name (as z_a439 in
/// the z_a build): _g891 tells a keyword that names a built-in type, _g892 a keyword of the
/// language. Each member calls the existing one.
/// </summary>
internal static class Copyright_LorriVik_g880
{
	internal static bool _g891(string word) => JavaHelperFunctions.IsPrimitiveType(word);
	internal static bool _g892(string word) => TargetLanguage.KeywordCheck(word);
}
