/// <summary>
/// The type name parsing helpers under the name MemberLookup and JavaType use (as _g1477 and _g1341
/// in _g builds); each member calls ParsingHelper, or GenericTypeIndexing for the type argument
/// text.
/// </summary>
internal static class TypeNameParser
{
	/// <summary>
	/// GetLookupKey and GetBaseTypeName call the same ParsingHelper method, so they give the same
	/// result for any name. Changing one of them without the other needs a body of its own.
	/// </summary>
	internal static string GetLookupKey(string typeName) => CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(typeName);
	internal static void SplitTypeName(string typeName, out string baseName, out string typeArguments, out string arraySuffix) => CSharpToJavaConverter.ParsingHelper.SplitTypeName(typeName, out baseName, out typeArguments, out arraySuffix);
	/// <summary>
	/// This has the same three outputs as SplitTypeName but calls a separate ParsingHelper split.
	/// </summary>
	internal static void SplitVbTypeName(string typeName, out string baseName, out string typeArguments, out string arraySuffix) => CSharpToJavaConverter.ParsingHelper.SplitVbTypeName(typeName, out baseName, out typeArguments, out arraySuffix);
	internal static string GetLeadingExpression(string text, int index, ExpressionParseOptions level) => CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index, level);
	internal static bool IsEnclosedInParentheses(string text, int start, int end) => CSharpToJavaConverter.ParsingHelper.IsEnclosedInGroupingParentheses(text, start, end);
	/// <summary>
	/// TypeHierarchy.IsInterface counts only non-empty type argument text and uses 0 when the text
	/// is empty.
	/// </summary>
	internal static int CountTypeArguments(string typeArguments) => JavaConverter.GenericTypeIndexing.GetTypeArgumentCount(typeArguments);
	internal static string GetElementTypeArgument(string typeArguments) => JavaConverter.GenericTypeIndexing.GetElementTypeArgument(typeArguments);

	internal static string GetBaseTypeName(string typeName) => CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(typeName);
	/// <summary>
	/// The suffix is taken by ref, so the caller's string is replaced in place with ParsingHelper's
	/// split of multi-dimensional indexers.
	/// </summary>
	internal static void NormalizeArraySuffix(ref string arraySuffix) => CSharpToJavaConverter.ParsingHelper.SplitMultiDimensionalIndexers(ref arraySuffix);
}
