/// <summary>
/// The name ProjConverter uses for the spacing helpers of ConversionUtilities that it applies to a
/// project file's attributes; each member calls the existing one.
/// </summary>
internal static class AttributeFormatter
{
    internal static void NormalizeAttribute(ref string text, string attribute) { ConversionUtilities.PadAssignmentOperator(ref text, attribute); }
    internal static void CompactAttribute(ref string text, string attribute) { ConversionUtilities.UnpadAssignmentOperator(ref text, attribute); }
}
