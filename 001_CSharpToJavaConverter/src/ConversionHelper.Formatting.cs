// The indent unit the main pass writes before inserted lines; it is ConversionUtilities'.
static partial class ConversionHelper
{
	internal static string Indent => ConversionUtilities.IndentString;
}
