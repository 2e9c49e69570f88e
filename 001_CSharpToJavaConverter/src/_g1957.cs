/// <summary>
/// The name a _g build uses for the languages of the conversion (TargetLanguage); each member
/// reads the existing one.
/// </summary>
internal static class _g1957
{
    internal static string Copyright_LorriVik_g1960 { get { return TargetLanguage.CommentedCodeTag; } }
    internal static CodeLanguage _g1963 { get { return TargetLanguage.SourceCodeType; } }
}
