using System.Collections.Generic;

/// <summary>
/// The name ConversionMessages uses for the type and declaration comments; it calls the existing table.
/// </summary>
internal static class TypeConversionMessages
{
    internal static void AddMessageDefinitions(Dictionary<MessageKind, MessageDefinition> definitions) { CommentMessages.AddToCommentsDictionary(definitions); }
}
