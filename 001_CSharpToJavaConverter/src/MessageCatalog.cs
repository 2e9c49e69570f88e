using System.Collections.Generic;

/// <summary>
/// The name the options dialog uses for ConversionNotes' comment table; each member calls the existing one.
/// </summary>
internal static class MessageCatalog
{
    internal static Dictionary<MessageKind, ConversionMessage> Messages { get { return ConversionNotes.CommentTypes; } }
    internal static bool IsDisplayed(MessageKind kind) { return ConversionNotes.IsEnabled(kind); }
}
