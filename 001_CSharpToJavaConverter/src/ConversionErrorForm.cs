using System.Text;

/// <summary>
/// The name JavaHelperFunctions uses for the conversion notes of ConversionNotes (ConversionNotes.cs);
/// each member calls the existing one.
/// </summary>
internal static class ConversionErrorForm
{
    internal static void Add(CommentKind kind, string text) { ConversionNotes.AddComment(kind, text); }
    internal static void AddToCode(StringBuilder output, CommentKind kind, string text) { ConversionNotes.AppendComment(output, kind, text); }
    internal static string CurrentLine { get { return ConversionNotes.OriginalLine; } set { ConversionNotes.OriginalLine = value; } }
    internal static bool ReportSeparately { set { ConversionNotes.Suppress = value; } }
}
