using System.Collections.Generic;
using System.Text;

// The main pass's steps under the names it uses on ConversionHelper; each calls the existing one
// (ConversionHelpers, _g1781, ConversionUtilities).
static partial class ConversionHelper
{
    internal static string SwitchTempVariable { get { return ConversionUtilities.NextTempVariableName; } }
    internal static void ProcessDirective(string directive, List<string> lines, int lineIndex, Stack<ConversionState> savedStates, ref ConversionState state) { ConversionHelpers.TrackPreprocessorState(directive, lines, lineIndex, savedStates, ref state); }
    internal static void ConvertStatement(ref string line, List<string> lines, int lineIndex, StringBuilder output, out bool converted) { _g1781.Copyright_LorriVik_g1830(ref line, lines, lineIndex, output, out converted); }
}
