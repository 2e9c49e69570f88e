using System.Text;

/// <summary>
/// The _a build's name of ConversionComments. Its members are numbered in ConversionComments'
/// declaration order from _a742 (WarningPrefix); private members have no number (_a755
/// AddComment, _a764-_a770 the registration texts, _a771 ShowError, _a772 Ellipsis).
/// </summary>
internal static class _a741
{
	internal static bool _a748 { set => ConversionComments.Suppress = value; }
	internal static void _a750() => ConversionComments.ClearPending();
	internal static void _a751(StringBuilder output) => ConversionComments.AppendPending(output);
	internal static void _a755(_a740 kind, string text) => ConversionComments.AddComment(kind, text);
	internal static void _a756(StringBuilder output, _a740 kind, string text) => ConversionComments.AppendComment(output, kind, text);
	internal static void _a759(ref string line, _a740 kind, string text) => ConversionComments.AppendCommentToLine(ref line, kind, text);
	internal static string _a760 { get => ConversionComments.CurrentLine; set => ConversionComments.CurrentLine = value; }
	internal static void _a761() => ConversionComments.AddOriginalLine();
	internal static string _a764 => ConversionComments.EncodedText1;
	internal static string _a765 => ConversionComments.EncodedText2;
	internal static string _a766 => ConversionComments.RegistrationNotVerifiedMessage;
	internal static string _a767 => ConversionComments.EncodedText3;
	internal static string _a769 => ConversionComments.EncodedText5;
	internal static string _a770 => ConversionComments.EncodedText6;
	internal static void _a771(string message) => ConversionComments.ShowError(message);
	internal static string _a772 => ConversionComments.Ellipsis;
}
