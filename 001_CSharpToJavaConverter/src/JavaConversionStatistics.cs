using System.Text;

/// <summary>
/// Another name the converters use for ConversionNotes' to-do comments; each member calls the
/// existing one.
/// </summary>
internal static partial class JavaConversionStatistics
{
    internal static void AddToDoItem(ToDoItemKind kind, string text) { ConversionNotes.AddComment(kind, text); }
    internal static void AddToDoItem(ToDoItemGroup type) { ConversionNotes.AddComment(type); }
    internal static void CompleteToDoItem() { ConversionNotes.AddOriginalLine(); }
    internal static void FlushToDoItems(StringBuilder output) { ConversionNotes.AppendPending(output); }
    internal static string CurrentLine { get { return ConversionNotes.OriginalLine; } set { ConversionNotes.OriginalLine = value; } }
}
