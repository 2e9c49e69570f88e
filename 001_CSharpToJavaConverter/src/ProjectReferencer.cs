/// <summary>
/// The name SystemReferencer uses for the spacing helpers of ConversionUtilities that it applies to
/// a project file's attributes; each member calls the existing one.
/// </summary>
internal static class ProjectReferencer
{
    internal static void RemoveComment(ref string text, string attribute) { ConversionUtilities.PadAssignmentOperator(ref text, attribute); }
    internal static void RemoveCommentedItems(ref string text, string attribute) { ConversionUtilities.UnpadAssignmentOperator(ref text, attribute); }
}
