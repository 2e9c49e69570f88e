/*
 * Forwards HelperMethods' line and type parsing calls to ParsingHelper, its type name and
 * declaration checks to TargetLanguage, and its parameter splitting to CSharpTests. Only
 * ParseParameter does work of its own, deriving two flags from the split parts; every other member
 * passes its arguments through unchanged, ref values included, so each edit the helper makes
 * reaches the caller.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The line and type parsing helpers under the name HelperMethods uses; _g1943.cs, the other
/// version of those members, calls the same helpers at the same places through _g1477. Each member
/// calls ParsingHelper.
/// </summary>
internal static class TypeParser
{
	internal static void SplitType(string typeName, out string baseName, out string typeArguments, out string arraySuffix) => CSharpToJavaConverter.ParsingHelper.SplitTypeName(typeName, out baseName, out typeArguments, out arraySuffix);
	/// <summary>
	/// The third argument of GetNextStatementLine is fixed at true here, so callers of this member
	/// cannot choose it.
	/// </summary>
	internal static int NextCodeLineIndex(List<string> lines, int startIndex) => CSharpToJavaConverter.ParsingHelper.GetNextStatementLine(lines, startIndex, true);
	internal static string CommentOut(string line) => CSharpToJavaConverter.ParsingHelper.ToComment(line);
	internal static string StripComment(string line) => CSharpToJavaConverter.ParsingHelper.RemoveDirectiveWhitespace(line);
	internal static void SplitTrailingComment(ref string line, out string comment) => CSharpToJavaConverter.ParsingHelper.SplitTrailingComment(ref line, out comment);
	internal static string GetExpressionBefore(string text, int index, OperatorPrecedence level) => CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index, level);
	internal static string GetExpressionAfter(string text, int index, OperatorPrecedence level) => CSharpToJavaConverter.ParsingHelper.GetOperandAfter(text, index, level);
	internal static ControlBlockType GetParentBlockType(string line, ConversionState state) => CSharpToJavaConverter.ParsingHelper.GetParentBlockType(line, state);
	internal static void InsertBeforeStatement(ref string line, ControlBlockType blockType, StringBuilder output, string declaration, List<string> lines, int lineIndex, ref bool inserted, string assignment) => CSharpToJavaConverter.ParsingHelper.InsertBeforeStatement(ref line, blockType, output, declaration, lines, lineIndex, ref inserted, assignment);
	internal static void InsertAfterStatement(ref string line, ControlBlockType blockType, List<string> lines, int lineIndex, string statement, string assignmentType, ref bool appended, bool keepReturnValue) => CSharpToJavaConverter.ParsingHelper.InsertAfterStatement(ref line, blockType, lines, lineIndex, statement, assignmentType, ref appended, keepReturnValue);
	/// <summary>
	/// The result and the isStatic flag are exactly those of TargetLanguage.IsProperty, a property
	/// test.
	/// </summary>
	internal static bool IsMethodInvocation(string expression, out bool isStatic) => TargetLanguage.IsProperty(expression, out isStatic);

	/// <summary>
	/// A parameter split by CSharpTests.SplitParameter: its modifier (ref, out, params …), name, type
	/// and whether it is a params array or has a default value.
	/// </summary>
	internal static void ParseParameter(string parameter, out string modifier, out string name, out string typeName, out string genericArguments, out bool isParams, out string arraySuffix, out bool hasDefaultValue)
	{
		string defaultValue;
		// Two outputs of SplitParameter are discarded, and the default value text is kept only
		// long enough to set hasDefaultValue.
		CSharpTests.SplitParameter(parameter, out name, out genericArguments, out typeName, out arraySuffix, out modifier, out _, out defaultValue, out _);
		// This is a keyword search rather than an equality test, so params is found anywhere in
		// the modifier text, not only when it is the whole modifier.
		isParams = TextSearch.IndexOfKeyword(modifier, Keywords.Params, 0, false, true) > -1;
		// Any non-empty default text counts as a default value, and an empty one counts as none.
		hasDefaultValue = defaultValue.Length > 0;
	}

	internal static bool IsStaticDeclaration(string declaration) => TargetLanguage.IsStaticDeclaration(declaration);
	/// <summary>
	/// The TargetLanguage.ConvertTypeName result is returned as is. Unlike
	/// TypeHelper.GetJavaTypeNameFromCSharpName, this member gives an empty string rather than the
	/// input when no mapping exists.
	/// </summary>
	internal static string NormalizeTypeName(string typeName) => TargetLanguage.ConvertTypeName(typeName);
}
