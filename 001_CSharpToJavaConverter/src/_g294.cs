using System.Collections.Generic;

/// <summary>
/// The block helpers under another _g build's numbering (_g336 order); each member calls _g336.
/// </summary>
internal static class _g294
{
    internal static void _g297(List<string> lines) { _g336._g339(lines); }
    internal static bool _g303(string line, List<string> lines, int lineIndex) { return _g336._g347(line, lines, lineIndex); }
    internal static int Copyright_LorriVik_g305(List<string> lines, int startLine) { return _g336.Copyright_LorriVik_g350(lines, startLine); }
    internal static bool _g308(List<string> lines, string target, int startLine, bool exact, bool startsWith, out int foundLine, string excluded, bool ignoreBlockEnd) { return _g336._g353(lines, target, startLine, exact, startsWith, out foundLine, excluded, ignoreBlockEnd); }
}
