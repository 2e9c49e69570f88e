/// <summary>
/// The name some callers use for ConversionNotes; each member calls the existing one.
/// </summary>
internal static class _g921
{
    internal static void _g942(ConversionIssue issue) { ConversionNotes.AddComment(issue); }
    internal static void _g942(ConversionIssue issue, string detail) { ConversionNotes.AddComment(issue, detail); }
    internal static void _g942(CommentKind kind, string text) { ConversionNotes.AddComment(kind, text); }
}
