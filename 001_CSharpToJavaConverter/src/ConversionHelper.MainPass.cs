using System.Collections.Generic;
using System.Text;

// The main pass's steps under the names it uses on ConversionHelper; each calls the existing one
// (ConversionHelpers, ConversionUtilities), or holds the step that the built classes lack.
static partial class ConversionHelper
{
    internal static string SwitchTempVariable { get { return ConversionUtilities.NextTempVariableName; } }
    internal static void ProcessDirective(string directive, List<string> lines, int lineIndex, Stack<ConversionState> savedStates, ref ConversionState state) { ConversionHelpers.TrackPreprocessorState(directive, lines, lineIndex, savedStates, ref state); }

    internal static void ConvertStatement(ref string line, List<string> names, int index, StringBuilder builder, out bool converted) { _g1781.Copyright_LorriVik_g1830(ref line, names, index, builder, out converted); }
}
