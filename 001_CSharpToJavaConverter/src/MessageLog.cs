/// <summary>
/// Another name the converters use for ConversionNotes: a message, then the original line it is
/// about; each member calls the existing one.
/// </summary>
internal static partial class MessageLog
{
    internal static void AddMessage(MessageType kind, string text) { ConversionNotes.AddComment(kind, text); }
    internal static void CommitMessage() { ConversionNotes.AddOriginalLine(); }
}
