/// <summary>
/// The prefixes written before note, warning and to-do comments: the ones the options dialog sets.
/// </summary>
internal static class CommentMarkers
{
    internal static string Note { get { return ConversionSettings.NotePrefix; } }
    internal static string Warning { get { return ConversionSettings.WarningPrefix; } }
    internal static string ToDo { get { return ConversionSettings.ToDoPrefix; } }
}
