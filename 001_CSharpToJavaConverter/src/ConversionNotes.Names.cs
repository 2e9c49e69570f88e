/*
 * Each member hands its arguments, unchanged, to one ConversionNotes member and returns nothing of
 * its own. As a result, several names reach the same member: Add and AddNote, FlushNotes and
 * AppendNotes, ResetLine and ClearLineNotes, CurrentLine and CurrentOriginalLine.
 */
using System;
using System.Text;

/// <summary>
/// ConversionNotes under the names the other files use; each member calls the existing one.
/// </summary>
internal static partial class ConversionNotes
{
    internal static void AddNote(CommentKind kind, string text) { AddComment(kind, text); }
    /// <summary>
    /// AddNote(CommentType) and Add(CommentType) both reach AddComment(CommentType), so either can
    /// be called.
    /// </summary>
    internal static void AddNote(CommentType type) { AddComment(type); }
    internal static void Add(CommentType type) { AddComment(type); }
    internal static void Add(CommentType type, string detail) { AddComment(type, detail); }
    internal static void Add(CommentKind kind, string text) { AddComment(kind, text); }
    internal static void AddComment(StringBuilder output, CommentKind kind, string text) { AppendComment(output, kind, text); }
    internal static void FlushNotes(StringBuilder output) { AppendPending(output); }
    internal static void AppendNotes(StringBuilder output) { AppendPending(output); }
    internal static void ResetLine() { ClearPending(); }
    internal static void ClearLineNotes() { ClearPending(); }
    internal static void IncludeOriginalLine() { AddOriginalLine(); }
    internal static string CurrentLine { get { return OriginalLine; } set { OriginalLine = value; } }
    internal static string CurrentOriginalLine { get { return OriginalLine; } set { OriginalLine = value; } }
    /// <summary>
    /// LineConverted has only a setter, and the value goes straight to Suppress. Setting it to true
    /// sets Suppress to true.
    /// </summary>
    internal static bool LineConverted { set { Suppress = value; } }
    /// <summary>
    /// This overload passes null as the exception to AddConversionFailure; queue is passed on
    /// unchanged by both overloads.
    /// </summary>
    internal static void ReportMainPassError(StringBuilder output, bool queue) { AddConversionFailure(output, queue, null); }
    internal static void ReportMainPassError(StringBuilder output, bool queue, Exception e) { AddConversionFailure(output, queue, e); }
    internal static void ReportFinalPassError(StringBuilder output) { AddUnconvertedLine(output); }
    internal static void ReportFormattingPassError(StringBuilder output) { AddUnconvertedStatement(output); }
}
