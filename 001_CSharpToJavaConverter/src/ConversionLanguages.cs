/// <summary>
/// Another name of TargetLanguage's languages and their names (used by the menu and toolbar).
/// </summary>
internal static class ConversionLanguages
{
	internal static CodeLanguage SourceConversion => TargetLanguage.SourceCodeType;
	internal static CodeLanguage DestinationConversion => TargetLanguage.TargetCodeType;
	internal static string SourceString => TargetLanguage.SourceLanguageName;
	internal static string DestinationString => TargetLanguage.TargetLanguageName;
}
