using System.Collections.Generic;
using System.Text;

/// <summary>
/// The conversion of members of library types the main pass calls under this name. Indexers
/// holds the .NET Framework types (_g54 with framework types on, its assemblies picked by the
/// usings of the source in Scan), Properties the types of the assemblies the code references;
/// each of their members calls the member of the same shape on _g54. PrepareLine and RestoreLine
/// mask the string and character literals of a line, so that text inside them is not read as
/// code while the line is rewritten.
/// </summary>
internal static class MemberAccessConverter
{
    private static string literalMarker = "\u0001";
    private static readonly List<string> maskedLiterals = new List<string>();

    /// <summary>
    /// Loads the framework assemblies the source uses and picks as marker a character that the
    /// source does not contain.
    /// </summary>
    internal static void Scan(string sourceCode)
    {
        Indexers.Types._g59(true, sourceCode, false);
        char marker = '\u0001';
        while (sourceCode.IndexOf(marker) > -1)
        {
            marker++;
        }
        literalMarker = marker.ToString();
    }

    /// <summary>
    /// Replaces each literal with the marker, its number and the marker again.
    /// </summary>
    internal static void PrepareLine(ref string line)
    {
        maskedLiterals.Clear();
        for (int index = 0; index < line.Length; index++)
        {
            int end = -1;
            if (line[index] == '"')
            {
                end = StringFunctions.FindStringLiteralEnd(line, index);
            }
            else if (line[index] == '\'')
            {
                end = StringFunctions.FindCharLiteralEnd(line, index);
            }
            if (end > index)
            {
                string mask = literalMarker + maskedLiterals.Count + literalMarker;
                maskedLiterals.Add(line.Substring(index, end + 1 - index));
                StringFunctions.ReplaceAt(ref line, index, end + 1 - index, mask);
                index += mask.Length - 1;
            }
        }
    }

    internal static void RestoreLine(ref string line)
    {
        for (int literalIndex = maskedLiterals.Count - 1; literalIndex >= 0; literalIndex--)
        {
            line = line.Replace(literalMarker + literalIndex + literalMarker, maskedLiterals[literalIndex]);
        }
        maskedLiterals.Clear();
    }

    internal static void QualifyStaticAccess(ref string code, string name, bool isStatic, string declaringType, ref string qualifier, ref int qualifierStart, ref int position, ref int memberEnd) { Java_Target.TargetSnippets.QualifyGenericMethodCall(ref code, name, isStatic, declaringType, ref qualifier, ref qualifierStart, ref position, ref memberEnd); }
    internal static OperatorKind GetOperatorKind(string line) { return Java_Target.TargetSnippets.GetOverloadedOperator(line); }

    internal static class Indexers
    {
        internal static readonly _g54 Types = new _g54(true);
        internal static void ConvertAssignments(ref string line, StringBuilder output, List<string> lines, ref int insertIndex, bool isDeclaration, string className, Dictionary<string, int> tempVariableCounters, ConversionState state) { Types._g119(ref line, output, lines, ref insertIndex, isDeclaration, className, tempVariableCounters, state.MethodReturnType); }
        internal static void ConvertCompoundAssignments(ref string line, bool isDeclaration, string className, StringBuilder output, List<string> lines, ref int insertIndex) { Types._g122(ref line, isDeclaration, className, output, lines, ref insertIndex); }
        internal static void ConvertIncrements(ref string line, bool isDeclaration, string className, StringBuilder output, List<string> lines, ref int insertIndex, ConversionState state) { Types._g123(ref line, isDeclaration, className, output, lines, ref insertIndex); }
        internal static void ConvertReads(ref string line, bool isDeclaration, string className, StringBuilder output, List<string> lines, ref int insertIndex) { Types.Copyright_LorriVik_g125(ref line, isDeclaration, className, output, lines, ref insertIndex); }
        internal static bool IsMember(string expression) { return Types._g128(expression); }
    }

    internal static class Properties
    {
        internal static readonly _g54 Types = new _g54(false);
        internal static void Scan(string sourceCode) { Types._g59(true, sourceCode, false); }
        internal static void ConvertAssignments(ref string line, StringBuilder output, List<string> lines, ref int insertIndex, bool isDeclaration, string className, Dictionary<string, int> tempVariableCounters, ConversionState state) { Types._g119(ref line, output, lines, ref insertIndex, isDeclaration, className, tempVariableCounters, state.MethodReturnType); }
        internal static void ConvertCompoundAssignments(ref string line, bool isDeclaration, string className, StringBuilder output, List<string> lines, ref int insertIndex) { Types._g122(ref line, isDeclaration, className, output, lines, ref insertIndex); }
        internal static void ConvertIncrements(ref string line, bool isDeclaration, string className, StringBuilder output, List<string> lines, ref int insertIndex, ConversionState state) { Types._g123(ref line, isDeclaration, className, output, lines, ref insertIndex); }
        internal static void ConvertReads(ref string line, bool isDeclaration, string className, StringBuilder output, List<string> lines, ref int insertIndex) { Types.Copyright_LorriVik_g125(ref line, isDeclaration, className, output, lines, ref insertIndex); }
        internal static bool IsMember(string expression) { return Types._g128(expression); }
    }
}
