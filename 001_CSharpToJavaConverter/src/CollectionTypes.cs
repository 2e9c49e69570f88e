/// <summary>
/// The collection type names under the name TargetLanguage (z_a989.cs) uses: the type-name mapping
/// of JavaTargetConversion and the indexed collection list of SharedProjectHelper.
/// </summary>
internal static class CollectionTypes
{
	internal static string ToTargetName(string typeName) => JavaTargetConversion.GetJavaTypeName(typeName);
	internal static string ToSourceName(string typeName) => JavaTargetConversion.GetDotNetPrimitiveName(typeName);
	internal static bool IsCollection(string typeName) => SharedProjectHelper.IsArrayList(typeName);
}
