using System.Collections.Generic;

/// <summary>
/// The name ConversionNotes uses for the table of comment texts; it calls the existing one.
/// </summary>
internal static class CommentTypeDefinitions
{
    internal static void Load(Dictionary<CommentType, CommentTypeInfo> commentTypes) { ConversionMessages.AddMessageDefinitions(commentTypes); }
}
