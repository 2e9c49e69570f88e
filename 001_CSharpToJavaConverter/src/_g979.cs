using System.Collections.Generic;

/// <summary>
/// A _g build's name of ConversionNotes (as _g996 and _g1076 in other builds): _g994 ClearPending,
/// _g997 InsertPending, _g999 AddComment, _g1003 OriginalLine. Each member calls the existing one.
/// </summary>
internal static class _g979
{
	internal static void _g994() => ConversionNotes.ClearPending();
	internal static void _g997(List<string> lines, int insertIndex, out int insertedCount) => ConversionNotes.InsertPending(lines, insertIndex, out insertedCount);
	internal static void _g999(ConversionIssue type) => ConversionNotes.AddComment(type);
	internal static string _g1003 { get { return ConversionNotes.OriginalLine; } set { ConversionNotes.OriginalLine = value; } }
}
