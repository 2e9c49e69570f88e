/// <summary>
/// A _g build's name of TypeMappings (the user's type replacements), as LanguageSettings uses it.
/// </summary>
internal static class _g914
{
	internal static string _g919(string typeName) => TypeMappings.GetMappedType(typeName);
}
