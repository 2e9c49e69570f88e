/// <summary>
/// The name TargetSnippets uses for what it asks about the language it writes (of TargetLanguage):
/// whether it is a .NET language, and whether it is Java, whose names it then uses.
/// </summary>
internal static class TargetSettings
{
    internal static bool IsDotNetOutput { get { return TargetLanguage.TargetCodeType == CodeLanguage.CSharpCode || TargetLanguage.TargetCodeType == CodeLanguage.VBCode; } }
    internal static bool UsesJavaNames { get { return TargetLanguage.TargetCodeType == CodeLanguage.JavaCode; } }
}
