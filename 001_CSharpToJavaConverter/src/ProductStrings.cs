/// <summary>
/// Texts the messages and logs put around their content: the target language's name, and the
/// label of the last file in the log of the last lines converted.
/// </summary>
internal static partial class ProductStrings
{
    internal static string TargetLanguageName => TargetLanguage.TargetLanguageName;
    internal const string LastFilePrefix = "Last file: ";
}
