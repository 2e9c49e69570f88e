/// <summary>
/// Another name the converters use for ConversionNotes; each member calls the existing one.
/// </summary>
internal static partial class ConversionWarnings
{
    internal static void Add(ConversionWarning type) { ConversionNotes.AddComment(type); }
}
