using System.Collections.Generic;

/// <summary>
/// The line steps of the final and formatting passes under the names the converter uses; each
/// member calls the existing one (AssemblyInfoHelper or CSharpToJavaConverter.ParsingHelper).
/// CheckLineBreaks drops the braces around a single statement; TryMergeLines puts the items of an
/// initializer on lines of their own, and returns true when it did.
/// </summary>
internal static partial class LineHelper
{
    internal static void ConvertInterpolation(ref string line) { AssemblyInfoHelper.ConvertInterpolatedStrings(ref line); }
    internal static int NextNonBlankLine(List<string> lines, int startIndex) { return CSharpToJavaConverter.ParsingHelper.GetNextCodeLine(lines, startIndex); }
    internal static bool TryMergeLines(string line, List<string> lines, ref int lineIndex, string comment) { return CSharpToJavaConverter.ParsingHelper.SplitInitializerLine(line, lines, ref lineIndex, comment); }
    internal static void CheckLineBreaks(string line, List<string> lines, int lineIndex) { CSharpToJavaConverter.ParsingHelper.RemoveSingleStatementBraces(line, lines, lineIndex); }
}
