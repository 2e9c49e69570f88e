/// <summary>
/// The name some callers use for members of StringFunctions; each member calls the existing one.
/// </summary>
internal static class TemplateBrackets
{
    internal static int PositionOfEndingOfTemplate(string text, int openingIndex) { return StringFunctions.FindGenericClosing(text, openingIndex); }
}
