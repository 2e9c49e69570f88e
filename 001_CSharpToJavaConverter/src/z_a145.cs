/*
 * Lets code that uses z_a names call LocalExtensions' line-list and block helpers. Arguments keep
 * the callee's order and their ref and out modes, so any change the helper makes to a line, an
 * index or a list reaches the caller directly. The one step beyond forwarding is in z_a177, which
 * converts a delegate type declared here into LocalExtensions' own.
 */
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The block and line helpers under a z_a build name (LocalExtensions order); each member calls LocalExtensions.
/// </summary>
internal static class z_a145
{
    /// <summary>
    /// Has the same signature as LocalExtensions.StabilizeLineMethod, but C# does not convert
    /// between distinct delegate types, so callers of z_a177 build this type and z_a177 wraps it.
    /// </summary>
    internal delegate void StabilizeLineMethod(ref string line, string nextLine, Stack<string> pending, bool option, out bool changed, out int firstIndex, out int secondIndex);

    internal static void z_a147(List<string> lines) { LocalExtensions.SplitLinesAfterBlockCommentEnd(lines); }
    /// <summary>
    /// index is passed by ref, so if MergeContinuationLines moves it past merged lines, the
    /// caller's loop resumes from the moved position.
    /// </summary>
    internal static bool z_a148(string line, List<string> lines, ref int index, int openIndex) { return LocalExtensions.MergeContinuationLines(line, lines, ref index, openIndex); }
    internal static void z_a149(ref string line, List<string> lines, int index) { LocalExtensions.CommentOutBlock(ref line, lines, index); }
    internal static bool z_a152(string line, List<string> lines, int index) { return LocalExtensions.IsFollowedByBlock(line, lines, index); }
    /// <summary>
    /// This overload of z_a152 also hands back braceLine through out; the three-argument form above
    /// calls the matching LocalExtensions overload without it.
    /// </summary>
    internal static bool z_a152(string line, List<string> lines, int index, out int braceLine) { return LocalExtensions.IsFollowedByBlock(line, lines, index, out braceLine); }
    internal static bool z_a154(string line) { return LocalExtensions.IsClosingBrace(line); }
    /// <summary>
    /// line, index and inBlockComment all go by ref, so the block-comment state the caller carries
    /// from line to line is updated in place; commentedOut must be set by the callee.
    /// </summary>
    internal static void z_a155(ref string line, List<string> lines, ref int index, ref bool inBlockComment, out bool commentedOut, bool keepBraceOnLine) { LocalExtensions.HandleBlockComments(ref line, lines, ref index, ref inBlockComment, out commentedOut, keepBraceOnLine); }
    internal static int z_a156(List<string> lines, int start) { return LocalExtensions.FindBlockEnd(lines, start); }
    internal static bool z_a159(List<string> lines, string text, int start, bool exactMatch, bool startsWithMatch, out int foundIndex, string excludedStart, bool ignoreNesting) { return LocalExtensions.FindLineInBlock(lines, text, start, exactMatch, startsWithMatch, out foundIndex, excludedStart, ignoreNesting); }
    internal static int z_a163(List<string> lines, int index) { return LocalExtensions.LastLineOfIfElseSequence(lines, index); }
    internal static void z_a166(List<string> lines, int index, List<string> contents) { LocalExtensions.ExtractBlockContents(lines, index, contents); }
    internal static void z_a168(string line, int index, out bool found, out int start) { LocalExtensions.FindExpressionStart(line, index, out found, out start); }
    internal static void z_a171(string line, out string initializer, out string condition, out string iterator) { LocalExtensions.SplitForHeader(line, out initializer, out condition, out iterator); }
    internal static void z_a172(string line, out string variable, out string type, out string value, out bool isPointer, out bool isConstructorInitialization) { LocalExtensions.ParseAssignment(line, out variable, out type, out value, out isPointer, out isConstructorInitialization); }
    internal static string z_a174(string declaration) { return LocalExtensions.GetDeclaredName(declaration); }
    /// <summary>
    /// Builds a LocalExtensions delegate that invokes stabilizeLine, so the caller's method runs on
    /// each call the helper makes; a null stabilizeLine throws here, before
    /// StabilizePreprocessorBranches is reached.
    /// </summary>
    internal static bool z_a177(List<string> lines, int start, StabilizeLineMethod stabilizeLine) { return LocalExtensions.StabilizePreprocessorBranches(lines, start, new LocalExtensions.StabilizeLineMethod(stabilizeLine)); }
    internal static bool z_a179(string line) { return LocalExtensions.IsIfStatement(line); }
    internal static bool z_a180(string line) { return LocalExtensions.IsElseIfStatement(line); }
    internal static bool z_a181(string line) { return LocalExtensions.IsWhileStatement(line); }
    internal static void z_a182(ref string line, out bool removed) { LocalExtensions.RemoveClosingBraceSemicolon(ref line, out removed); }
    internal static void z_a184(ref string line) { LocalExtensions.RemoveGenericArguments(ref line); }
    internal static bool z_a186(string type, out string elementType, out string rank) { return LocalExtensions.SplitArrayRank(type, out elementType, out rank); }
    /// <summary>
    /// Unlike z_a177, this already takes LocalExtensions' own delegate type, so
    /// lastLineOfIfElseSequence passes through without wrapping.
    /// </summary>
    internal static void z_a187(StringBuilder output, List<string> lines, int index, string indentation, LocalExtensions.LastLineOfIfElseSequenceDelegate lastLineOfIfElseSequence) { LocalExtensions.AppendElseBlock(output, lines, index, indentation, lastLineOfIfElseSequence); }
    internal static void z_a189(int lineIndex, List<LineReference> references) { LocalExtensions.RemoveReferencesFrom(lineIndex, references); }
}
