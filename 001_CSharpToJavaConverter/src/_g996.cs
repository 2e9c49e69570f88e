/// <summary>
/// A _g build's name of ConversionNotes; each member calls the existing one.
/// </summary>
internal static class _g996
{
	internal static int Copyright_LorriVik_g1000 => ConversionNotes.NoteCount;
	internal static int _g1001 => ConversionNotes.WarningCount;
	internal static int _g1002 => ConversionNotes.ToDoCount;
	internal static void _g1004() => ConversionNotes.ResetCounts();
	internal static string _g1019 => ConversionNotes.ConversionCompletedMessage;
	internal static void _g1012(_g994 type) => ConversionNotes.AddComment(type);
	internal static void _g1012(_g994 type, string detail) => ConversionNotes.AddComment(type, detail);
}
