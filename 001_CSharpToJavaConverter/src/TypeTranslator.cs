/// <summary>
/// The name HelperMethods uses for the type name members of TargetLanguage; each member calls the
/// existing one.
/// </summary>
internal static class TypeTranslator
{
    internal static string TranslateType(string typeName) { return TargetLanguage.ConvertTypeName(typeName); }
    internal static bool IsStaticDeclaration(string declaration) { return TargetLanguage.IsStaticDeclaration(declaration); }
    internal static System.Collections.Generic.Dictionary<string, string> TypeReplacements { get { return TargetLanguage.JavaTypeNames; } }
    internal static System.Collections.Generic.Dictionary<string, string> QualifiedTypeReplacements { get { return TargetLanguage.DotNetTypeNames; } }
}
