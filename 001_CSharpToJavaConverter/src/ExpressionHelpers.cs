/*
 * Forwards expression scans and type-text splitting to ParsingHelper, ExpressionTypes and
 * GenericTypeIndexing. Each member returns exactly what the callee returns, and the class keeps no
 * state of its own.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The expression and type-text helpers the member tracker (Method_AST) uses under this name; each
/// member calls the existing one (ParsingHelper, ExpressionTypes, GenericTypeIndexing).
/// </summary>
internal static class ExpressionHelpers
{
	/// <summary>
	/// A literal here is whatever ExpressionTypes.IsStringExpression accepts, so this test is only
	/// as broad as that one.
	/// </summary>
	internal static bool IsLiteral(string expression) => ExpressionTypes.IsStringExpression(expression);
	internal static int FindArgumentListStart(string code, int position, string name, out string typeArguments) => CSharpToJavaConverter.ParsingHelper.FindOpeningParenthesisAfterKeyword(code, position, name, out typeArguments);
	internal static string GetQualifierBefore(string code, int index, QualifierKind level) => CSharpToJavaConverter.ParsingHelper.GetOperandBefore(code, index, level);
	internal static InsertionPoint GetInsertionPoint(string code, ConversionState state) => CSharpToJavaConverter.ParsingHelper.GetParentBlockType(code, state);
	/// <summary>
	/// The code and inserted arguments are passed by ref, so the callee's edits to the text and to
	/// the flag reach the caller unchanged.
	/// </summary>
	internal static void InsertDeclaration(ref string code, InsertionPoint insertionPoint, StringBuilder declarations, string declaration, List<string> lines, int insertIndex, ref bool inserted, string assignment) => CSharpToJavaConverter.ParsingHelper.InsertBeforeStatement(ref code, insertionPoint, declarations, declaration, lines, insertIndex, ref inserted, assignment);
	internal static void SplitType(string typeText, out string typeName, out string genericArguments, out string arraySuffix) => CSharpToJavaConverter.ParsingHelper.SplitTypeName(typeText, out typeName, out genericArguments, out arraySuffix);
	/// <summary>
	/// The callee edits the string by ref, but the ref here points at this method's own parameter.
	/// The caller's variable therefore keeps its text, and only the returned value lacks the type
	/// arguments.
	/// </summary>
	internal static string RemoveTypeArguments(string typeText) { JavaConverter.GenericTypeIndexing.RemoveTypeArguments(ref typeText); return typeText; }
}
