/// <summary>
/// The style of the original-line comments ConversionNotes writes, which follows the target language.
/// </summary>
internal static partial class ConversionSettings
{
    internal static LineStyle OriginalLineStyle => TargetLanguage == CodeLanguage.CSharpCode ? LineStyle.Comments : LineStyle.Statements;
}
