/*
 * Passes each call to the ConversionUtilities member of the matching name and returns its result,
 * keeping no state of its own. Properties read and write ConversionUtilities on every access, so
 * IndentString and the temp variable name are always the values held there. The z_a838 and z_a840
 * overloads route their short forms to shorter calls, and the two-argument z_a840 fixes one flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The z_a build's name of ConversionUtilities. Its members are numbered in the declaration order
/// of General.cs, the z_a build's copy of ConversionUtilities, from z_a780 (IgnoreLine); overloads
/// share one number (z_a838 FindNextCodeLine, z_a840 FindNextNonDirectiveLine) and private members
/// have none.
/// </summary>
internal static class z_a779
{
	internal static List<string> z_a785 => ConversionUtilities.StringReturningMethods;
	/// <summary>
	/// Keeps the plain name LockWindowUpdate; hWnd is forwarded as an int and the int result
	/// returned as given.
	/// </summary>
	internal static int LockWindowUpdate(int hWnd) => ConversionUtilities.LockWindowUpdate(hWnd);
	internal static bool z_a787(string line) => ConversionUtilities.ContainsOperator(line);
	internal static string z_a792(string expression) => ConversionUtilities.GetTextAfterLeadingParentheses(expression);
	internal static void z_a793(ListView listView) => ConversionUtilities.AlternateRowColors(listView);
	internal static void z_a794(ref string line, string oldSuffix, string newSuffix) => ConversionUtilities.ReplaceNumericSuffix(ref line, oldSuffix, newSuffix);
	internal static void z_a797(string topic) => ConversionUtilities.ShowHelpTopic(topic);
	internal static bool z_a804(string text) => ConversionUtilities.IsNumericLiteral(text);
	internal static bool z_a805(string text) => ConversionUtilities.IsIntegerLiteral(text);
	/// <summary>
	/// Accepts any object and returns the int ToInt yields; the wrapper performs no conversion
	/// itself.
	/// </summary>
	internal static int z_a809(object value) => ConversionUtilities.ToInt(value);
	/// <summary>
	/// The setter writes ConversionUtilities.IndentString, so a value set here changes the string
	/// every other reader of it gets.
	/// </summary>
	internal static string z_a814 { get => ConversionUtilities.IndentString; set => ConversionUtilities.IndentString = value; }
	internal static string z_a816(string line) => ConversionUtilities.ConvertLeadingSpacesToTabs(line);
	internal static string z_a817(string line) => ConversionUtilities.CommentOut(line);
	internal static string z_a819(string expression) => ConversionUtilities.AddOne(expression);
	internal static void z_a820(ref string line, string identifier) => ConversionUtilities.PadAssignmentOperator(ref line, identifier);
	internal static void z_a822(ref string line, int originalIndentation, string newIndentation) => ConversionUtilities.AlignIndentation(ref line, originalIndentation, newIndentation);
	/// <summary>
	/// foundIndex is out, so C# guarantees it is assigned on return even when the bool is false.
	/// </summary>
	internal static bool z_a826(List<string> lines, string target, int startIndex, int maxLines, bool matchIdentifier, bool matchExpression, out int foundIndex) => ConversionUtilities.FindMatchingLine(lines, target, startIndex, maxLines, matchIdentifier, matchExpression, out foundIndex);
	internal static bool z_a827(string name) => ConversionUtilities.IsValidIdentifier(name);
	/// <summary>
	/// line is ref and comment is out, so one call both rewrites the caller's line and hands back
	/// the split-off text.
	/// </summary>
	internal static void z_a828(ref string line, out string comment) => ConversionUtilities.SplitOffComment(ref line, out comment);
	internal static string z_a830 => ConversionUtilities.HexDigits;
	internal static bool z_a834(List<string> lines, int startIndex) => ConversionUtilities.HasElseDirective(lines, startIndex);
	internal static int z_a838(List<string> lines, int startIndex) => ConversionUtilities.FindNextCodeLine(lines, startIndex);
	/// <summary>
	/// The three-argument overload adds startsInsideBlockComment; the two-argument one calls
	/// FindNextCodeLine with just the list and the start index.
	/// </summary>
	internal static int z_a838(List<string> lines, int startIndex, bool startsInsideBlockComment) => ConversionUtilities.FindNextCodeLine(lines, startIndex, startsInsideBlockComment);
	/// <summary>
	/// The two-argument form always passes true for skipAlternateBranches and no block-comment
	/// flag; a caller needing false must use the four-argument overload.
	/// </summary>
	internal static int z_a840(List<string> lines, int startIndex) => ConversionUtilities.FindNextNonDirectiveLine(lines, startIndex, true);
	internal static int z_a840(List<string> lines, int startIndex, bool skipAlternateBranches, bool startsInsideBlockComment) => ConversionUtilities.FindNextNonDirectiveLine(lines, startIndex, skipAlternateBranches, startsInsideBlockComment);
	internal static int z_a842(List<string> lines, int startIndex) => ConversionUtilities.FindPreviousCodeLine(lines, startIndex);
	/// <summary>
	/// additionalTest is handed on unchanged, so the caller's own delegate is the one
	/// ConversionUtilities receives.
	/// </summary>
	internal static bool z_a845(string expression, IsLocalVariableDelegate additionalTest) => ConversionUtilities.IsConstantExpression(expression, additionalTest);
	internal static void z_a846(string line, List<string> lines, int index) => ConversionUtilities.RemoveBracesAroundSingleStatement(line, lines, index);
	internal static void z_a851(ref string line) => ConversionUtilities.ConvertMultiDimensionalIndexers(ref line);
	internal static void z_a852(ref string line, string name) => ConversionUtilities.RemoveSpaceBeforeParenthesis(ref line, name);
	internal static string z_a853(string typeArguments) => ConversionUtilities.GetGenericTypeArgument(typeArguments);
	internal static void z_a854(string typeName, out string baseType, out string genericPart, out string arrayPart) => ConversionUtilities.SplitCppTypeName(typeName, out baseType, out genericPart, out arrayPart);
	internal static int z_a856(string line, int openIndex, BracketType bracketType, int dimension) => ConversionUtilities.FindClosingBracketOfDimension(line, openIndex, bracketType, dimension);
	/// <summary>
	/// Each read calls the getter afresh and nothing is stored here, so two reads in a row each
	/// yield whatever the getter returns at that moment.
	/// </summary>
	internal static string z_a857 => ConversionUtilities.NextTempVariableName;
	/// <summary>
	/// Returns nothing; its whole effect lies inside ResetTempVariableCounter.
	/// </summary>
	internal static void z_a858() => ConversionUtilities.ResetTempVariableCounter();
	internal static void z_a859(ref string line) => ConversionUtilities.ReplaceSmartQuotes(ref line);
	internal static bool z_a860(bool isIncrement, int form) => ConversionUtilities.IsMatchingIncrementForm(isIncrement, form);
	/// <summary>
	/// expression is ref and the bool is returned as is, so the caller gets both the text as
	/// RemoveGetCall leaves it and that method's result.
	/// </summary>
	internal static bool z_a861(ref string expression) => ConversionUtilities.RemoveGetCall(ref expression);
}
