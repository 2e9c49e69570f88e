using System;
using System.Collections.Generic;

/// <summary>
/// The formatting pass's last steps on a line and on the whole text. WrapLongLines puts back the
/// line breaks of a statement that was joined onto one line (CSharpToJavaConverter.ParsingHelper);
/// the text keeps the line feeds of the system the converter runs on.
/// </summary>
internal static partial class NameConverter
{
    internal static void WrapLongLines(ref string line, List<string> lines, int lineIndex) { CSharpToJavaConverter.ParsingHelper.SplitJoinedLines(ref line, lines, lineIndex); }
    internal static bool UseUnixLineEndings { get { return Environment.NewLine == "\n"; } }
    internal static string ToJavaMethodName(string name) { return JavaTargetOptions.LowerFirstCharacter(name); }
}
