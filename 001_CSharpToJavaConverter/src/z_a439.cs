/// <summary>
/// A z_a build class missing from the code, the word tests beside the target language's keyword
/// check: z_a447 tells a Java reserved word (the names the converter escapes with '@' and later
/// turns into '_name'), as the keyword check itself does; z_a454 tells a keyword that names a
/// built-in type, as JavaHelperFunctions.IsPrimitiveType does for the Java keywords.
/// </summary>
internal static class z_a439
{
	internal static bool z_a447(string word) => CSharpToJavaConverter.Utility.Identifier.IsJavaReservedWord(word);
	internal static bool z_a454(string word) => JavaHelperFunctions.IsPrimitiveType(word);
}
