/// <summary>
/// The _g706 build's name of ConversionNotes (as _g996 and _g1104 in other builds); each member
/// calls the existing one.
/// </summary>
internal static class _g1076
{
	internal static bool _g1089 { set { ConversionNotes.Suppress = value; } }
	internal static void _g1098(_g994 type) => ConversionNotes.AddComment(type);
	internal static string _g1111 { get { return ConversionNotes.OriginalLine; } set { ConversionNotes.OriginalLine = value; } }
}
