/// <summary>
/// The built-in type checks under the name TargetLanguage (z_a989.cs) uses.
/// </summary>
internal static class BuiltInTypes
{
	internal static bool IsValueType(string typeName) => ExpressionTypes.IsValueType(typeName);
	internal static bool IsUnsigned(string typeName) => JavaTargetConversion.IsUnsignedType(typeName);
	internal static string GetReservedTypeEquivalent(string typeName) => JavaTargetConversion.GetJavaTypeName(typeName);
}
