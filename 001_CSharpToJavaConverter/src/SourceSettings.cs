/// <summary>
/// The name TargetSnippets uses for what it asks about the source code: its language (of
/// TargetLanguage), enum types (of CodeDetails) and type names (of TypeNames).
/// </summary>
internal static class SourceSettings
{
    internal static CodeLanguage Language { get { return TargetLanguage.SourceCodeType; } }
    internal static bool IsValueTypeAlias(string typeName) { return CodeDetails.IsEnum(typeName); }
    internal static string ConvertTypeName(string typeName) { return TypeNames.ToJavaType(typeName); }
}
