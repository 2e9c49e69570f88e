using System.Collections.Generic;

/// <summary>
/// The line steps of the main pass under the names the converter uses; each member calls the
/// existing one (CSharpToJavaConverter.ParsingHelper, LineClassifier or ConversionUtilities).
/// </summary>
internal static partial class LineHelper
{
    internal static int NextCodeLine(List<string> lines, int startIndex, bool skipAlternateBranches, bool startsInsideBlockComment) { return ConversionUtilities.FindNextNonDirectiveLine(lines, startIndex, skipAlternateBranches, startsInsideBlockComment); }
    internal static string ExtraIndent { get { return ConversionUtilities.IndentString; } }
    internal static string StripNamespace(string name) { return CSharpToJavaConverter.ParsingHelper.GetLastNameSegment(name); }
    internal static void SplitParameterDeclaration(string typeName, out string baseName, out string typeArguments, out string arraySuffix) { CSharpToJavaConverter.ParsingHelper.SplitTypeName(typeName, out baseName, out typeArguments, out arraySuffix); }
    // The C# declaration test the other versions of the main pass make here (a leading const or
    // volatile passed over, generic lists removed); it tells no tuple declaration apart.
    internal static bool IsLocalDeclaration(string line, out bool isTupleDeclaration) { isTupleDeclaration = false; return LineClassifier.IsFieldDeclaration(line, LocalExtensions.RemoveGenericArguments); }
    internal static string IdentifierBefore(string text, int index, OperatorPrecedence level) { return CSharpToJavaConverter.ParsingHelper.GetOperandBefore(text, index, level); }
}
