/// <summary>
/// The name the custom string replacements use for the target language's line comment; it is the existing one.
/// </summary>
internal static partial class LanguageSyntax
{
    internal const string Comment_Double_Slash = TargetLanguage.LineComment;
}
