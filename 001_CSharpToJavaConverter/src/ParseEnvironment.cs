/// <summary>
/// The name StringParseLibrary uses for the conversion's languages that ConversionSettings holds:
/// the input code is the source language and the output code the target language.
/// </summary>
internal static class ParseEnvironment
{
    internal static CodeLanguage InputCode => ConversionSettings.SourceLanguage;
    internal static CodeLanguage OutputCode => ConversionSettings.TargetLanguage;
}
