using System.Collections.Generic;

/// <summary>
/// The name the formatting pass uses for the brace and spacing formatting of
/// CSharpToJavaConverter.Settings_ConvertedCode; each member calls the existing one.
/// KeepBlankLines is the option to keep braces around single statements.
/// </summary>
internal static partial class Formatter
{
    internal static void IndentLine(ref string line, List<string> lines, int lineIndex, bool frontOnly) { CSharpToJavaConverter.Settings_ConvertedCode.PlaceOpeningBraces(ref line, lines, lineIndex, frontOnly); }
    internal static void ProcessBraces(ref string line, List<string> lines, ref int lineIndex, out bool revisitLine) { CSharpToJavaConverter.Settings_ConvertedCode.DoFormatting_Statement(ref line, lines, ref lineIndex, out revisitLine); }
    internal static void Finish(ref string line) { CSharpToJavaConverter.Settings_ConvertedCode.DoFormatting_Operators(ref line); }
    internal static bool KeepBlankLines { get { return CSharpToJavaConverter.Settings_ConvertedCode._IncludeBraces_Statement; } }
}
