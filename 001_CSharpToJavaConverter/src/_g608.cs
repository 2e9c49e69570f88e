/// <summary>
/// A _g build's name of JavaTargetConversion, as LanguageSettings and AssemblyInfoHelper use it:
/// _g612 the Java name of a built-in type, Copyright_LorriVik_g665 the value types that Java holds as
/// objects (the first of TargetLanguage's struct tests).
/// </summary>
internal static class _g608
{
	internal static string _g612(string typeName) => JavaTargetConversion.GetJavaTypeName(typeName);
	internal static bool Copyright_LorriVik_g665(string typeName) => JavaTargetConversion.IsValueObjectType(typeName);
}
