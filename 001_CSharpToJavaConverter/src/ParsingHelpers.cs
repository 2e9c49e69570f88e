/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class ParsingHelpers
{
    internal static string[] SplitOutsideBrackets(string text, char separator) { return StringFunctions.SplitOutsideGroups(text, separator); }
}
