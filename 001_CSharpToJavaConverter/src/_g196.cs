using System.Collections.Generic;

/// <summary>
/// The code cleanup under a _g build name; each member calls MelneTor.CSharpCodeCleanup.
/// </summary>
internal static class _g196
{
    internal static void Copyright_LorriVik_g200(ref string line, string nextLine, Stack<string> indentStack, bool withinSpecialBlock, out bool needsContinuation, out int splitIndex, out int openCurlyIndex) { MelneTor.CSharpCodeCleanup.StabilizeLine(ref line, nextLine, indentStack, withinSpecialBlock, out needsContinuation, out splitIndex, out openCurlyIndex); }
}
