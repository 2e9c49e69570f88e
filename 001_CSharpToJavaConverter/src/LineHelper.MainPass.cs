using System.Collections.Generic;

/// <summary>
/// The line steps of the main pass under the names the converter uses; each member calls the
/// existing one (CSharpToJavaConverter.ParsingHelper or ConversionUtilities).
/// </summary>
internal static partial class LineHelper
{
    internal static int NextCodeLine(List<string> lines, int startIndex, bool skipAlternateBranches, bool startsInsideBlockComment) { return ConversionUtilities.FindNextNonDirectiveLine(lines, startIndex, skipAlternateBranches, startsInsideBlockComment); }
    internal static string ExtraIndent { get { return ConversionUtilities.IndentString; } }
    internal static string StripNamespace(string name) { return CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(name); }
    internal static void SplitParameterDeclaration(string typeName, out string baseName, out string typeArguments, out string arraySuffix) { CSharpToJavaConverter.ParsingHelper.SplitTypeName(typeName, out baseName, out typeArguments, out arraySuffix); }
    internal static bool IsLocalDeclaration(string line, out bool isMemberPointer) { return CSharpToJavaConverter.ParsingHelper.IsVariableDeclaration(line, out isMemberPointer); }
    internal static string IdentifierBefore(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index, level); }
}
