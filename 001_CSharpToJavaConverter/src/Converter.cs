#pragma warning disable 109

using System.Windows.Forms;






using System.Collections.Generic;
internal enum SourceCodeLanguage
{
	VBCode,
	CPlusCode,
	JavaCode,
	CSharpCode
}

/// <summary>
/// Callback that tracks ASP script, expression and directive state across lines; the ref arguments
/// carry that state between calls and the out flags report transitions on the current line.
/// </summary>
internal delegate void DetermineASPScriptStatusMethod(ref string line, List<string> lines, ref int lineIndex, bool firstFlag, bool secondFlag, ref bool inScript, ref bool inServerBlock, ref int scriptStart, ref int scriptEnd, int offset, ref string scriptText, ref bool inExpression, ref bool inDirective, out bool isScriptStart, out bool isScriptEnd, out bool isExpressionStart, out bool isExpressionEnd, out bool isDirectiveStart, out bool isDirectiveEnd);

/// <summary>
/// Callback that inserts an emission segment into a line; insertedLength lets the caller shift
/// later indices.
/// </summary>
internal delegate void InsertASPContentEmissionSegmentMethod(bool isExpression, ref string line, ref string content, ref int startIndex, ref int endIndex, out int insertedLength, out bool inserted);

/// <summary>
/// Callback that cleans up characters of one line while the code is stabilized.
/// </summary>
internal delegate void MiscCharacterCleanupMethod(ref string line);

/// <summary>
/// Callback that converts the increments and decrements of one line; the lines and the index of
/// the line let it split a statement.
/// </summary>
internal delegate void ConvertPostfixAndPrefixIncrementsMethod(ref string line, bool isStatement, List<string> lines, int lineIndex);

internal delegate bool GeneralMethodDelegate(string text, string name, int index);

internal delegate bool AssemblyMemberReturnsType(string memberName, string typeName);

internal delegate string LocalVariableTypeDelegate(string variableName);

internal delegate bool IsLocalVariableDelegate(string variableName);

internal delegate string ClassVariableTypeDelegate(string className, string variableName);

internal delegate bool IsCurrentClassVariableDelegate(string variableName, out bool isStatic);

internal delegate string VariableTypeDelegate(string variableName);

internal delegate bool IsGlobalVariableOfClassDelegate(string variableName, string className);

/// <summary>
/// Takes a term and returns a string computed from it.
/// </summary>
internal delegate string MangledTermFunction(string term);

internal delegate bool StringEndingWithFunction(string text, string ending);

internal delegate bool StringContainsFunction(string text, string part);
