/// <summary>
/// The name ExpressionConverter uses for ConversionNotes; each member calls the existing one.
/// </summary>
internal static class ErrorLogger
{
    internal static void ReportMiscellaneousErrorAtCurrentLocation(ConversionIssue issue) { ConversionNotes.AddComment(issue); }
}
