/// <summary>
/// Another name the converters use for ConversionNotes: a note, then the original line it is
/// about; each member calls the existing one.
/// </summary>
internal static partial class Notes
{
    internal static void Add(NoteType kind, string text) { ConversionNotes.AddComment(kind, text); }
    internal static void Commit() { ConversionNotes.AddOriginalLine(); }
}
