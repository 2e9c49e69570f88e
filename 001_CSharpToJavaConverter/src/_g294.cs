/*
 * Every call is forwarded unchanged to _g336, with arguments, ref and out values and results
 * passed straight through. Behaviour on empty lists or out-of-range start lines is therefore
 * _g336's, and this class keeps no state of its own.
 */
using System.Collections.Generic;

/// <summary>
/// The block helpers under another _g build's numbering (_g336 order); each member calls _g336.
/// </summary>
internal static class _g294
{
    internal static void _g297(List<string> lines) { _g336._g339(lines); }
    internal static bool _g303(string line, List<string> lines, int lineIndex) { return _g336._g347(line, lines, lineIndex); }
    internal static int Copyright_LorriVik_g305(List<string> lines, int startLine) { return _g336.Copyright_LorriVik_g350(lines, startLine); }
    /// <summary>
    /// foundLine is set only through _g336._g353's out parameter, so whether it holds a usable line
    /// when the result is false depends on _g353.
    /// </summary>
    internal static bool _g308(List<string> lines, string target, int startLine, bool exact, bool startsWith, out int foundLine, string excluded, bool ignoreBlockEnd) { return _g336._g353(lines, target, startLine, exact, startsWith, out foundLine, excluded, ignoreBlockEnd); }
    internal static int _g312(List<string> lines, int startLine, out bool endedEarly) { return _g336._g359(lines, startLine, out endedEarly); }
    internal static bool _g333(string line) { return _g336._g382(line); }
    internal static bool _g334(string line) { return _g336._g383(line); }
    internal static bool ElvaLin_g335(string line) { return _g336._g384(line); }
    internal static string ElvaLin_g325(string typeText) { return _g336._g374(typeText); }
    internal static void ElvaLin_g340(System.Text.StringBuilder builder, List<string> lines, int lineIndex, string indent) { _g336._g389(builder, lines, lineIndex, indent); }
}
