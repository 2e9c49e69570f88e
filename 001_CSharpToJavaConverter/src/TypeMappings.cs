/// <summary>
/// The user's type replacements under the name TargetLanguage (z_a989.cs) uses; "" means none.
/// </summary>
internal static class TypeMappings
{
	internal static string GetMappedType(string typeName) => TypeReplacements.GetReplacement(typeName);
}
