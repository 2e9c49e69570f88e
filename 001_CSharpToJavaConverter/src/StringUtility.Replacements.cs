/// <summary>
/// StringUtility's number parsing, as the custom string replacements call it; it calls the existing one.
/// </summary>
internal static partial class StringUtility
{
    internal static int ParseInt(string text) { return ConversionUtilities.ToInt(text); }
}
