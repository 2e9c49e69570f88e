/// <summary>
/// The name ConversionNotes uses for the spacing clean-up of the original line; it calls the existing one.
/// </summary>
internal static class OriginalLineFormatter
{
    internal static void Normalize(ref string line) { StringFunctions.RemoveExtraSpaces(ref line); }
}
