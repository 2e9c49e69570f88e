using System.Collections.Generic;
using System.Text;

/// <summary>
/// The z_a build's name of ConversionComments, whose copy built is ConversionNotes (as for _a741).
/// Its members are numbered in ConversionComments' declaration order, 228 below the _a build's
/// (_a741) up to z_a523 AppendPending and 229 below from z_a526 AddComment on (z_a531 CurrentLine,
/// z_a532 AddOriginalLine, z_a542 ShowError).
/// </summary>
internal static class z_a513
{
	internal static bool z_a520 { set => ConversionNotes.Suppress = value; }
	internal static void z_a522() => ConversionNotes.ClearPending();
	internal static void z_a523(StringBuilder output) => ConversionNotes.AppendPending(output);
	internal static void z_a526(CommentKind kind, string text) => ConversionNotes.AddComment(kind, text);
	internal static void z_a527(StringBuilder output, CommentKind kind, string text) => ConversionNotes.AppendComment(output, kind, text);
	internal static void z_a528(List<string> lines, CommentKind kind, string text) => ConversionNotes.AddCommentLine(lines, kind, text);
	internal static void z_a530(ref string line, CommentKind kind, string text) => ConversionNotes.AppendCommentTo(ref line, kind, text);
	internal static string z_a531 { get => ConversionNotes.OriginalLine; set => ConversionNotes.OriginalLine = value; }
	internal static void z_a532() => ConversionNotes.AddOriginalLine();
	internal static string z_a541 => ConversionNotes.HiddenMessage5;
	internal static void z_a542(string message) => ConversionNotes.ShowError(message);
	internal static void z_a544(StringBuilder output, bool keepPending) => ConversionNotes.AddConversionFailure(output, keepPending, null);
	internal static void z_a545(StringBuilder output) => ConversionNotes.AddUnconvertedLine(output);
}
