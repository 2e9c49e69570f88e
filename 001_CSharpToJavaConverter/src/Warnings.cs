/*
 * Gives the converter's passes short names for recording conversion notes and failures; every
 * member forwards to ConversionNotes and keeps no state, so the notes and OriginalLine it touches
 * are the same ones _a741 reaches.
 */
using System;
using System.Text;

/// <summary>
/// The name the converter's passes use for ConversionNotes; each member calls the existing one.
/// </summary>
internal static class Warnings
{
    internal static void Add(Warning type) { ConversionNotes.AddComment(type); }
    internal static void Flush(StringBuilder output) { ConversionNotes.AppendPending(output); }
    internal static string OriginalLine { get { return ConversionNotes.OriginalLine; } set { ConversionNotes.OriginalLine = value; } }
    /// <summary>
    /// Has the same effect as ClearPending below: both call ConversionNotes.ClearPending.
    /// </summary>
    internal static void StartLine() { ConversionNotes.ClearPending(); }
    internal static void ClearPending() { ConversionNotes.ClearPending(); }
    internal static void MainPassError(StringBuilder output, bool queue, Exception e) { ConversionNotes.AddConversionFailure(output, queue, e); }
    internal static void FinalPassError(StringBuilder output) { ConversionNotes.AddUnconvertedLine(output); }
    internal static void FormattingPassError(StringBuilder output) { ConversionNotes.AddUnconvertedStatement(output); }
}
