/// <summary>
/// The name the comment table uses for the target language's name; it calls the existing one.
/// </summary>
internal static class LanguageNames
{
    internal static string TargetLanguage { get { return global::TargetLanguage.TargetLanguageName; } }
}
