using System.Text;

/// <summary>
/// The _a build's name of ConversionComments, whose copy built is ConversionNotes. Its members are
/// numbered in ConversionComments' declaration order from _a742 (WarningPrefix); private members
/// have no number (_a755 AddComment, _a764-_a770 the registration texts, _a771 ShowError, _a772
/// Ellipsis).
/// </summary>
internal static class _a741
{
	internal static bool _a748 { set => ConversionNotes.Suppress = value; }
	internal static void _a750() => ConversionNotes.ClearPending();
	internal static void _a751(StringBuilder output) => ConversionNotes.AppendPending(output);
	internal static void _a755(CommentKind kind, string text) => ConversionNotes.AddComment(kind, text);
	internal static void _a756(StringBuilder output, CommentKind kind, string text) => ConversionNotes.AppendComment(output, kind, text);
	internal static void _a759(ref string line, CommentKind kind, string text) => ConversionNotes.AppendCommentTo(ref line, kind, text);
	internal static string _a760 { get => ConversionNotes.OriginalLine; set => ConversionNotes.OriginalLine = value; }
	internal static void _a761() => ConversionNotes.AddOriginalLine();
	internal static string _a764 => ConversionNotes.HiddenMessage1;
	internal static string _a765 => ConversionNotes.EncodedText2;
	internal static string _a766 => ConversionNotes.RegistrationNotVerifiedMessage;
	internal static string _a767 => ConversionNotes.HiddenMessage2;
	internal static string _a769 => ConversionNotes.HiddenMessage4;
	internal static string _a770 => ConversionNotes.HiddenMessage5;
	internal static void _a771(string message) => ConversionNotes.ShowError(message);
	internal static string _a772 => ConversionNotes.Ellipsis;
}
