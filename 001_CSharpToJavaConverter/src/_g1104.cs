using System.Text;

/// <summary>
/// A _g build's name of ConversionNotes; each member calls the existing one.
/// </summary>
internal static class _g1104
{
	internal static void ElvaLin_g1120(StringBuilder output) => ConversionNotes.AppendPending(output);
	internal static void _g1126(_g1103 type) => ConversionNotes.AddComment(type);
	internal static void _g1126(CommentKind kind, string text) => ConversionNotes.AddComment(kind, text);
	internal static string _g1139 { get => ConversionNotes.OriginalLine; set => ConversionNotes.OriginalLine = value; }
	internal static string Copyright_LorriVik_g1150 => ConversionNotes.Ellipsis;
}
