/// <summary>
/// The type-name check under the name TargetLanguage (z_a989.cs) uses.
/// </summary>
internal static class TypeChecks
{
	internal static bool IsPrimitiveType(string typeName) => JavaHelperFunctions.IsPrimitiveType(typeName);
}
