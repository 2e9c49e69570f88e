/// <summary>
/// ConverterSettings under the names the other files use: the languages and the comment marker
/// are TargetLanguage's, the overloads option is stored by Settings.
/// </summary>
internal static partial class ConverterSettings
{
	internal const string SingleLineComment = global::TargetLanguage.LineComment;
	internal static CodeLanguage LanguageOut => global::TargetLanguage.TargetCodeType;
	internal static CodeLanguage TargetLanguage => global::TargetLanguage.TargetCodeType;
	internal static CodeLanguage LanguageIn => global::TargetLanguage.SourceCodeType;
	internal static CodeLanguage SourceLanguage => global::TargetLanguage.SourceCodeType;
	internal static CodeLanguage SourceCodeType => global::TargetLanguage.SourceCodeType;
	internal static string TargetLanguageName => global::TargetLanguage.TargetLanguageName;
	internal static string SourceLanguageName => global::TargetLanguage.SourceLanguageName;
	internal static bool CreateOverloadsForOptionalParameters => Settings.MethodOverloadsForOptionalParameters;
}
