/// <summary>
/// While set, ConversionNotes adds and writes no comments at all.
/// </summary>
internal partial class ConversionState
{
	internal static bool SuppressComments;
}
