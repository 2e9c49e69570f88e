/*
 * Forwards each call to LocalExtensions with its arguments in the same order, so results, out
 * values and edge cases are those of LocalExtensions. The one call that does more is
 * InsertBeforeIfElseSequence, which wraps the caller's delegate in LocalExtensions' own delegate
 * type before passing it on.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The name JavaHelperFunctions uses for the block and brace helpers of LocalExtensions; each
/// member calls the existing one.
/// </summary>
internal static class ControlFlowBraceCheck
{
    /// <summary>
    /// This has the same shape as LocalExtensions.LastLineOfIfElseSequenceDelegate, but C# does not
    /// convert between distinct delegate types. For that reason InsertBeforeIfElseSequence builds a
    /// new delegate of that type.
    /// </summary>
    internal delegate int LastLineOfIfElseSequenceDelegate(List<string> lines, int index);

    internal static bool IsIfStatement(string line) { return LocalExtensions.IsIfStatement(line); }
    internal static bool IsElseIfStatement(string line) { return LocalExtensions.IsElseIfStatement(line); }
    internal static bool IsWhileStatement(string line) { return LocalExtensions.IsWhileStatement(line); }
    internal static bool HasClosingCurlyBrace(string line) { return LocalExtensions.IsClosingBrace(line); }
    internal static bool OpensBlock(string line, List<string> lines, int index) { return LocalExtensions.IsFollowedByBlock(line, lines, index); }
    internal static int GetBlockEnd(List<string> lines, int start) { return LocalExtensions.FindBlockEnd(lines, start); }
    /// <summary>
    /// The returned index and needsBraces both come straight from FindStatementBodyEnd.
    /// </summary>
    internal static int GetLoopEndInsertIndex(List<string> lines, int index, out bool needsBraces) { return LocalExtensions.FindStatementBodyEnd(lines, index, out needsBraces); }
    internal static int GetLastLineOfIfElseSequence(List<string> lines, int index) { return LocalExtensions.LastLineOfIfElseSequence(lines, index); }
    /// <summary>
    /// foundIndex is an out parameter, so FindLineInBlock must assign it whether the search returns
    /// true or false.
    /// </summary>
    internal static bool FindNextLine(List<string> lines, string text, int start, bool exactMatch, bool startsWithMatch, out int foundIndex, string excludedStart, bool ignoreNesting) { return LocalExtensions.FindLineInBlock(lines, text, start, exactMatch, startsWithMatch, out foundIndex, excludedStart, ignoreNesting); }
    /// <summary>
    /// The new LocalExtensions delegate invokes the caller's delegate, so the line lookup still
    /// runs the caller's code.
    /// </summary>
    internal static void InsertBeforeIfElseSequence(StringBuilder output, List<string> lines, int index, string indentation, LastLineOfIfElseSequenceDelegate lastLineOfIfElseSequence) { LocalExtensions.AppendElseBlock(output, lines, index, indentation, new LocalExtensions.LastLineOfIfElseSequenceDelegate(lastLineOfIfElseSequence)); }
}
