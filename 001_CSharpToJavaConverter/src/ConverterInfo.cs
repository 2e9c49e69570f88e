/// <summary>
/// Another name of TargetLanguage's languages and their names (used by the menu and toolbar).
/// </summary>
internal static class ConverterInfo
{
	internal static CodeLanguage SourceLanguage => global::TargetLanguage.SourceCodeType;
	internal static CodeLanguage TargetLanguage => global::TargetLanguage.TargetCodeType;
	internal static string SourceLanguageName => global::TargetLanguage.SourceLanguageName;
	internal static string TargetLanguageName => global::TargetLanguage.TargetLanguageName;
}
