/// <summary>
/// The keyword test and the indent unit the member tracker (Method_AST) uses under this name (as
/// _g1566 in another build); each member calls the existing one.
/// </summary>
internal static class CodeHelpers
{
	internal static bool IsKeyword(string text) => JavaKeywords.IsKeyword(text);
	internal static string IndentUnit => ConversionHelper.Indent;
}
