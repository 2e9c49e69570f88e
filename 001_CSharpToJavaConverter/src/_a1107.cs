/*
 * Exposes ConversionUtilities' members under short alias names. Each member is a one-line
 * expression-bodied forward that passes its arguments, including ref and out parameters, straight
 * to the matching ConversionUtilities member and returns its result unchanged. The class holds no
 * state of its own. Shared state such as the indentation string lives in ConversionUtilities, so
 * calls can be made in any order the underlying members allow.
 */
using System.Collections.Generic;

/// <summary>
/// The _a build's name of ConversionUtilities. Its members are numbered in ConversionUtilities'
/// declaration order from _a1108 (IgnoreLine); the imported LockWindowUpdate has no number.
/// </summary>
internal static class _a1107
{
	/// <summary>
	/// Expression-bodied, so each access reads ConversionUtilities.StringProperties again rather
	/// than holding a reference captured once; this alias adds no copy of the list.
	/// </summary>
	internal static List<string> _a1115 => ConversionUtilities.StringProperties;
	internal static List<string> _a1116 => ConversionUtilities.StringReturningMethods;
	internal static List<string> _a1117 => ConversionUtilities.StringOnlyMethods;
	internal static void _a1118() => ConversionUtilities.AttachToParentConsole();
	/// <summary>
	/// membersByClass and className are forwarded untouched, so empty or null input behaves exactly
	/// as IsMemberInClassScope handles it.
	/// </summary>
	internal static bool _a1125(string expression, Dictionary<string, List<string>> membersByClass, string className) => ConversionUtilities.IsMemberInClassScope(expression, membersByClass, className);
	internal static string _a1127(string expression) => ConversionUtilities.GetTextAfterLeadingParentheses(expression);
	internal static void _a1132(string topic) => ConversionUtilities.ShowHelpTopic(topic);
	internal static string _a1134(string text) => ConversionUtilities.EncodeDotsAndOs(text);
	internal static string _a1136(string text) => ConversionUtilities.UnscrambleText(text);
	internal static bool _a1139(string text) => ConversionUtilities.IsNumericLiteral(text);
	internal static bool _a1141(string text) => ConversionUtilities.IsIntegerLiteral(text);
	internal static bool _a1142(string text) => ConversionUtilities.IsDoubleLiteral(text);
	/// <summary>
	/// The out parameters are bound directly to the callee's out arguments, so beforeDot and
	/// afterDot hold whatever SplitAtFirstDot assigns.
	/// </summary>
	internal static void _a1143(string text, out string beforeDot, out string afterDot) => ConversionUtilities.SplitAtFirstDot(text, out beforeDot, out afterDot);
	internal static void _a1144(string expression, string line, out bool firstCase, out bool secondCase) => ConversionUtilities.CheckKnownProblemCases(expression, line, out firstCase, out secondCase);
	internal static bool _a1145(string key) => ConversionUtilities.IsValidRegistrationKey(key);
	internal static int _a1146(object value) => ConversionUtilities.ToInt(value);
	internal static long _a1147(object value) => ConversionUtilities.ToLong(value);
	internal static double _a1148(object value) => ConversionUtilities.ToDouble(value);
	/// <summary>
	/// Read-write alias: the setter writes through to ConversionUtilities.IndentString, so a value
	/// set here is seen by every caller of either name.
	/// </summary>
	internal static string _a1151 { get => ConversionUtilities.IndentString; set => ConversionUtilities.IndentString = value; }
	internal static string _a1152(int level) => ConversionUtilities.GetIndentation(level);
	/// <summary>
	/// line is passed by reference, so changes made by PadAssignmentOperator land in the caller's
	/// own variable.
	/// </summary>
	internal static void _a1157(ref string line, string identifier) => ConversionUtilities.PadAssignmentOperator(ref line, identifier);
	/// <summary>
	/// All seven arguments keep their order and meaning, so a call can move between _a1163 and
	/// FindMatchingLine without reordering; foundIndex comes straight from the callee.
	/// </summary>
	internal static bool _a1163(List<string> lines, string target, int startIndex, int maxLines, bool matchIdentifier, bool matchExpression, out int foundIndex) => ConversionUtilities.FindMatchingLine(lines, target, startIndex, maxLines, matchIdentifier, matchExpression, out foundIndex);
	internal static bool _a1164(string name) => ConversionUtilities.IsValidIdentifier(name);
	internal static void _a1165(ref string line, out string comment) => ConversionUtilities.SplitOffComment(ref line, out comment);
	internal static int _a1175(List<string> lines, int startIndex) => ConversionUtilities.FindNextCodeLine(lines, startIndex);
	internal static int _a1176(List<string> lines, int startIndex, bool skipAlternateBranches) => ConversionUtilities.FindNextStatementLine(lines, startIndex, skipAlternateBranches);
	internal static int _a1177(List<string> lines, int startIndex, bool skipAlternateBranches) => ConversionUtilities.FindNextNonDirectiveLine(lines, startIndex, skipAlternateBranches);
	internal static int _a1178(List<string> lines, int startIndex) => ConversionUtilities.FindPreviousCodeLine(lines, startIndex);
	/// <summary>
	/// Same by-reference pass-through as _a1157: the caller's string is rewritten in place.
	/// </summary>
	internal static void _a1187(ref string line) => ConversionUtilities.ConvertMultiDimensionalIndexers(ref line);
	internal static void _a1188(ref string line, string name) => ConversionUtilities.RemoveSpaceBeforeParenthesis(ref line, name);
	internal static string _a1189(string typeArguments) => ConversionUtilities.GetGenericTypeArgument(typeArguments);
	internal static void _a1190(string typeName, out string baseType, out string genericPart, out string arrayPart) => ConversionUtilities.SplitCppTypeName(typeName, out baseType, out genericPart, out arrayPart);
	internal static int _a1192(string line, int openIndex, BracketType bracketType, int dimension) => ConversionUtilities.FindClosingBracketOfDimension(line, openIndex, bracketType, dimension);
	/// <summary>
	/// This is a getter, not a field, so each read evaluates NextTempVariableName again. Two reads
	/// can return different names if that property changes between them.
	/// </summary>
	internal static string _a1193 => ConversionUtilities.NextTempVariableName;
	internal static void _a1195(ref string line) => ConversionUtilities.ReplaceSmartQuotes(ref line);
}
