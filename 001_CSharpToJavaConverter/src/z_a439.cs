/// <summary>
/// A z_a build class missing from the code: z_a454, used beside the target language's keyword
/// check, tells a keyword that names a built-in type, as JavaHelperFunctions.IsPrimitiveType does
/// for the Java keywords.
/// </summary>
internal static class z_a439
{
	internal static bool z_a454(string word) => JavaHelperFunctions.IsPrimitiveType(word);
}
